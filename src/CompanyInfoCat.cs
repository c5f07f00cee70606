/*
 * Reads and writes the CompanyInfoCat table of categories over OLE DB, each with a name, a sort
 * value and a status. It offers a reader for the whole table, a lookup that fills
 * CompanyInfoCatDetails, and add, update and delete calls that report an ID, a row count or -1.
 * Each method opens its own connection, and nothing is shared between calls.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace MeltaRo.Utility
{
	#region 公司资料分类详细
	/// <summary>
	/// Left at defaults, with CategoryName null and the integers 0, when the lookup finds no row.
	/// </summary>
	public class CompanyInfoCatDetails
	{
		public int CompanyInfoCatID;
		public string CategoryName;
		public int  Sort;
		public int  Status;
	}
	#endregion


	#region 公司资料分类数据库
	
	/// <summary>
	/// 公司资料分类
	/// </summary>
	public class CompanyInfoCatDB
	{
        
		//获取公司资料分类表
		public OleDbDataReader GetCompanyInfoCats()
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM CompanyInfoCat ORDER BY CompanyInfoCatID",oleDbConn);
			oleDbConn.Open();
			// The caller must close the returned reader, which also closes the connection.
			return oleDbCommand.ExecuteReader(CommandBehavior.CloseConnection);
		}

		//获取公司资料分类表详细信息
		public CompanyInfoCatDetails GetCompanyInfoCatDetails(int companyInfoCatID)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("SELECT CompanyInfoCatID,CategoryName,Sort,Status FROM CompanyInfoCat WHERE	CompanyInfoCatID = " + companyInfoCatID, oleDbConn);
			oleDbConn.Open();
			OleDbDataReader oleDbReader = oleDbCommand.ExecuteReader();
			CompanyInfoCatDetails companyInfoCatDetails = new CompanyInfoCatDetails();
			try
			{
				if(oleDbReader.HasRows)
				{
					// One Read only, guarded by HasRows; ordinals follow the SELECT list order.
					oleDbReader.Read();
					companyInfoCatDetails.CompanyInfoCatID = companyInfoCatID;
					companyInfoCatDetails.CategoryName = oleDbReader.GetString(1);
					companyInfoCatDetails.Sort = oleDbReader.GetInt32(2);
					companyInfoCatDetails.Status = oleDbReader.GetInt32(3);
					
				}		
			}
			finally
			{
				oleDbConn.Close();
			}
			return companyInfoCatDetails;
		}


		//添加公司资料分类表记录
		public int AddCompanyInfoCat(string categoryName,int sort,int status)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			// Open is outside the try, so a failure to connect throws to the caller.
			oleDbConn.Open();
			int companyInfoCatID = -1;

			try
			{
				//获取当前编号的最大ID
				OleDbCommand oleDbCommand = new OleDbCommand("SELECT Max(CompanyInfoCatID) + 1 FROM CompanyInfoCat", oleDbConn);
				string ID = oleDbCommand.ExecuteScalar().ToString();
				// The next ID is the maximum plus one, or 1 when an empty table makes Max NULL;
				// IDs 1, 2 and 4 lead to 5, so gaps are not reused.
				companyInfoCatID = int.Parse(ID==""?"1":ID);

				//创建OleDbCommand
				oleDbCommand = new OleDbCommand("INSERT INTO CompanyInfoCat (CompanyInfoCatID,CategoryName,Sort,Status) VALUES (" + companyInfoCatID + ",'" + categoryName.Replace("'","''") + "'," + sort + "," + status + ")",oleDbConn);

				// A null categoryName throws inside the try while the command is built, and the
				// method returns -1.
				oleDbCommand.ExecuteNonQuery();
				return companyInfoCatID;
			}
			catch
			{
				companyInfoCatID = -1;
				return companyInfoCatID;
			}
			finally
			{
				oleDbConn.Close();
			}
		}

		//更新公司资料分类表记录
		public int UpdateCompanyInfoCat(int companyInfoCatID,string categoryName,int sort,int status)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			
			//创建OleDbCommand
			OleDbCommand oleDbCommand = new OleDbCommand("UPDATE CompanyInfoCat SET	CategoryName = '" + categoryName.Replace("'","''") + "',Sort = " + sort + ",Status = "+ status + " WHERE CompanyInfoCatID = " + companyInfoCatID , oleDbConn);
			int result = 0;
			
			// The command text is built before this try, so a null categoryName throws to the
			// caller instead of giving -1.
			try
			{
				oleDbConn.Open();
				result = oleDbCommand.ExecuteNonQuery();
				return result;
			}
			catch
			{
				result = -1;
				return result;
			}
			finally
			{
				oleDbConn.Close();
			}
		}

        
		//删除公司资料分类表记录
		public int DeleteCompanyInfoCat(int companyInfoCatID)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("DELETE FROM CompanyInfoCat WHERE CompanyInfoCatID = " + companyInfoCatID, oleDbConn);
			int result = 0;
			
			try
			{
				oleDbConn.Open();
				// The result is 0 when no category has the ID and -1 on any exception.
				result = oleDbCommand.ExecuteNonQuery();
				return result;
			}
			catch
			{
				result = -1;
				return result;
			}
			finally
			{
				oleDbConn.Close();
			}
		}
	}
	#endregion
}
