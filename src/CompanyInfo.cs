/*
 * Reads and writes the CompanyInfo table over OLE DB, where each row holds an info title and
 * content with a category ID, a sort value and a status. CompanyInfoDetails is the record that
 * GetCompanyInfoDetails fills. CompanyInfoDB offers readers that keep their connection open until
 * the caller closes them, DataTables filled through an adapter, and single-row add, update and
 * delete calls. Each method opens and closes its own connection, so calls share no state. New IDs
 * are computed in code as one above the current maximum.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace MeltaRo.Utility
{
	#region 公司资料详细
	/// <summary>
	/// Left at its defaults of 0 and null strings when GetCompanyInfoDetails finds no row.
	/// </summary>
	public class CompanyInfoDetails
	{
		public int CompanyInfoID;
		public string InfoTitle;
		public string InfoContent;
		public int    CompanyInfoCatID;
		public int  Sort;
		public int  Status;
	}
	#endregion


	#region 公司资料数据库
	
	/// <summary>
	/// 公司资料
	/// </summary>
    public class CompanyInfoDB
	{

		//获取公司资料表
		public OleDbDataReader GetCompanyInfos()
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM CompanyInfo ORDER BY CompanyInfoID asc",oleDbConn);
			oleDbConn.Open();
			// The caller owns the returned reader, and closing it also closes the connection
			// because of CloseConnection.
			return oleDbCommand.ExecuteReader(CommandBehavior.CloseConnection);
		}

		//根据类别获取公司资料表
		public OleDbDataReader GetCompanyInfos(int catID)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM CompanyInfo where CompanyInfoCatID =" + catID + " ORDER BY CompanyInfoID asc",oleDbConn);
			oleDbConn.Open();
			return oleDbCommand.ExecuteReader(CommandBehavior.CloseConnection);
		}
		
		
		//根据类别获取公司资料表
		public DataTable GetCompanyInfosTable(int catID)
		{
			string queryString ="";
			queryString = "SELECT * FROM CompanyInfo where CompanyInfoCatID = " + catID + " ORDER BY CompanyInfoID asc";
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbDataAdapter da = new OleDbDataAdapter(queryString,oleDbConn);
			DataSet oleSet = new DataSet();
			try
			{
				oleDbConn.Open();
				// Fill errors are swallowed by the empty catch; the table name given here is the
				// key read back below.
				da.Fill(oleSet,"CompanyInfo");
			}
			catch
			{
			}
			finally
			{
				oleDbConn.Close();
			}
			
			// If Fill failed, no table of this name exists and null is returned, while a query
			// with no matches still yields an empty table.
			return oleSet.Tables["CompanyInfo"];
		}
		//获取公司资料表（含分类信息）
		public DataTable GetCompanyInfosTable()
		{
			string queryString ="";
			// The join keeps only infos whose category exists in CompanyInfoCat, and it adds that
			// category's columns to each row.
			queryString = "SELECT * FROM CompanyInfo,CompanyInfoCat where CompanyInfo.CompanyInfoCatID = CompanyInfoCat.CompanyInfoCatID ORDER BY CompanyInfoID asc";
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbDataAdapter da = new OleDbDataAdapter(queryString,oleDbConn);
			DataSet oleSet = new DataSet();
			try
			{
				oleDbConn.Open();
				da.Fill(oleSet,"CompanyInfo");
			}
			catch
			{
			}
			finally
			{
				oleDbConn.Close();
			}
			
			return oleSet.Tables["CompanyInfo"];
		}

		//获取公司资料表详细信息
		public CompanyInfoDetails GetCompanyInfoDetails(int companyInfoID)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("SELECT CompanyInfoID,InfoTitle,InfoContent,CompanyInfoCatID,Sort,Status FROM CompanyInfo WHERE	CompanyInfoID = " + companyInfoID, oleDbConn);
			oleDbConn.Open();
			OleDbDataReader oleDbReader = oleDbCommand.ExecuteReader();
			CompanyInfoDetails companyInfoDetails = new CompanyInfoDetails();
			try
			{
				if(oleDbReader.HasRows)
				{
					// Ordinals follow the SELECT list; GetString throws on a NULL title or
					// content, so those columns must hold values.
					oleDbReader.Read();
					companyInfoDetails.CompanyInfoID = companyInfoID;
					companyInfoDetails.InfoTitle = oleDbReader.GetString(1);
					companyInfoDetails.InfoContent = oleDbReader.GetString(2);
					companyInfoDetails.CompanyInfoCatID = oleDbReader.GetInt32(3);
					companyInfoDetails.Sort = oleDbReader.GetInt32(4);
					companyInfoDetails.Status = oleDbReader.GetInt32(5);
					
				}		
			}
			finally
			{
				oleDbConn.Close();
			}
			return companyInfoDetails;
		}


		//添加公司资料表记录
		public int AddCompanyInfo(string infoTitle,string infoContent,int companyInfoCatID,int sort,int status)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			// Open is outside the try, so a connect failure propagates instead of returning -1.
			oleDbConn.Open();
			int companyInfoID = -1;

			try
			{
				//获取当前编号的最大ID
				OleDbCommand oleDbCommand = new OleDbCommand("SELECT Max(CompanyInfoID) + 1 FROM CompanyInfo", oleDbConn);
				string ID = oleDbCommand.ExecuteScalar().ToString();
				// On an empty table Max gives NULL, whose string form is empty, so the first ID is
				// 1; with IDs up to 5, the next is 6.
				companyInfoID = int.Parse(ID==""?"1":ID);

				//创建OleDbCommand
				oleDbCommand = new OleDbCommand("INSERT INTO CompanyInfo (CompanyInfoID,InfoTitle,InfoContent,CompanyInfoCatID,Sort,Status) VALUES (" + companyInfoID + ",'" + infoTitle.Replace("'","''") + "','" + infoContent.Replace("'","''") + "'," + companyInfoCatID + "," + sort + "," + status + ")",oleDbConn);

				// A null title or content throws inside the try while the command is built, so the
				// method returns -1.
				oleDbCommand.ExecuteNonQuery();
				return companyInfoID;
			}
			catch
			{
				companyInfoID = -1;
				return companyInfoID;
			}
			finally
			{
				oleDbConn.Close();
			}
		}

		//更新公司资料表记录
		public int UpdateCompanyInfo(int companyInfoID,string infoTitle,string infoContent,int companyInfoCatID,int sort,int status)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			
			//创建OleDbCommand
			OleDbCommand oleDbCommand = new OleDbCommand("UPDATE CompanyInfo SET	InfoTitle = '" + infoTitle.Replace("'","''") + "',InfoContent = '" + infoContent.Replace("'","''") + "',CompanyInfoCatID = " + companyInfoCatID + ",Sort = " + sort + ",Status = "+ status + " WHERE CompanyInfoID = " + companyInfoID , oleDbConn);
			int result = 0;
			
			// The command text is built before this try, so a null title or content throws to the
			// caller rather than returning -1.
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

        
		//删除公司资料表记录
		public int DeleteCompanyInfo(int companyInfoID)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("DELETE FROM CompanyInfo WHERE CompanyInfoID = " + companyInfoID, oleDbConn);
			int result = 0;
			
			try
			{
				oleDbConn.Open();
				// Returns 0 when no row has the ID and -1 on any exception.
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
