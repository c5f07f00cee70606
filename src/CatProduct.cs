/*
 * Reads and writes rows of the CatProduct table over OLE DB, each row linking a category ID to a
 * product ID with a sort value and an add time. CatProductDetails is the plain record that
 * GetCatProductDetails fills. Each CatProductDB method builds its own connection from
 * ConnectionString.GetConnectionString, so calls share no state and can come in any order. SQL
 * text is built by concatenating the integer arguments and the DateTime's string form. Writes
 * report affected rows, a new ID or -1, and lookups fall back to 0, an empty string, false or a
 * default record when nothing matches.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace MeltaRo.Utility
{
	#region 产品子分类表详细
	/// <summary>
	/// Plain field holder with no behavior; when GetCatProductDetails finds no row, every field
	/// keeps its default of 0 or DateTime.MinValue.
	/// </summary>
	public class CatProductDetails
	{
		public int CategoryID;
		public int ProductID;
		public int	   Sort;
		public DateTime AddTime;
	}
	#endregion


	#region 产品子分类数据库

	/// <summary>
	/// 产品子分类
	/// </summary>
	public class CatProductDB
	{
		/// <summary>
		/// 获取产品子分类表
		/// </summary>
		public OleDbDataReader GetCatProducts()
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM CatProduct ORDER BY CatProductID" , oleDbConn);
			oleDbConn.Open();
			// CloseConnection ties the connection to the reader, so the caller must close the
			// returned reader, and that also closes the connection.
			return oleDbCommand.ExecuteReader(CommandBehavior.CloseConnection);
		}


		/// <summary>
		/// 获取产品子分类表详细信息
		/// </summary>
		/// <param name="categoryID">分类ID</param> 
		public CatProductDetails GetCatProductDetails(int categoryID)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			// When a category has several links, only the first row read is used.
			OleDbCommand oleDbCommand = new OleDbCommand("SELECT CategoryID,ProductID,Sort,AddTime FROM CatProduct WHERE	CategoryID = " + categoryID, oleDbConn);
			oleDbConn.Open();
			// This reader is opened without CloseConnection, so the finally block below closes the
			// connection itself.
			OleDbDataReader oleDbReader = oleDbCommand.ExecuteReader();
			CatProductDetails catProductDetails = new CatProductDetails();
			try
			{
				// HasRows guards the single Read, so an unmatched category returns the record with
				// default values instead of throwing on GetInt32.
				if(oleDbReader.HasRows)
				{
					oleDbReader.Read();
					// CategoryID comes from the argument rather than column 0, since the WHERE
					// clause makes them equal.
					catProductDetails.CategoryID = categoryID;
					// Ordinals 1 to 3 follow the SELECT list order ProductID, Sort, AddTime;
					// changing the query's column order means changing these indexes.
					catProductDetails.ProductID = oleDbReader.GetInt32(1);
					catProductDetails.Sort = oleDbReader.GetInt32(2);
					catProductDetails.AddTime = oleDbReader.GetDateTime(3);				
				}		
			}
			finally
			{
				oleDbConn.Close();
			}
			return catProductDetails;
		}
    

		/// <summary>
		/// 添加产品子分类表记录
		/// </summary>
		/// <param name="categoryID">分类ID</param>
		/// <param name="productID">产品ID</param>
		/// <param name="sort">排序</param>
		/// <param name="addTime">添加时间</param>
		public int AddCatProduct(int categoryID, int productID, int sort, DateTime addTime)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());	
			// Open happens before the try, so a failure to connect reaches the caller as an
			// exception instead of returning -1.
			oleDbConn.Open();

			//创建OleDbCommand
			OleDbCommand oleDbCommand = new OleDbCommand("INSERT INTO CatProduct (CategoryID,ProductID,Sort,AddTime) VALUES (" + categoryID + "," + productID + "," + sort + ",'" + addTime + "')", oleDbConn);
			int newCatProductID = -1;
			// The new ID is the last AutoNumber of this connection; any exception gives -1.
			try
			{
				oleDbCommand.ExecuteNonQuery();
				// The identity query reuses oleDbConn, so the connection must stay open between
				// the insert and this statement.
				oleDbCommand = new OleDbCommand("SELECT @@IDENTITY", oleDbConn);
				newCatProductID = int.Parse(oleDbCommand.ExecuteScalar().ToString());
				return newCatProductID;
			}
			catch
			{
				newCatProductID = -1;
				return newCatProductID;
			}
			finally
			{
				oleDbConn.Close();
			}
		}


		/// <summary>
		/// 更新产品子分类表记录
		/// </summary>
		/// <param name="categoryID">分类ID</param>
		/// <param name="productID">产品ID</param>
		/// <param name="sort">排序</param>
		/// <param name="addTime">添加时间</param>
		public int UpdateCatProduct(int categoryID, int productID, int sort, DateTime addTime)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			
			//创建OleDbCommand
			// The link is the row of this category and product, so other products of the category keep theirs.
			OleDbCommand oleDbCommand = new OleDbCommand("UPDATE CatProduct SET	ProductID = " + productID + ",Sort = " + sort + ",AddTime = '" + addTime + "' WHERE CategoryID = " + categoryID + " AND ProductID = " + productID, oleDbConn);
			int result = 0;
			try
			{
				// Open sits inside the try here, unlike AddCatProduct, so a connection failure
				// also returns -1.
				oleDbConn.Open();
				// The result is the affected row count, so 0 means no row held this category and
				// product pair.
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


		/// <summary>
		/// 删除产品子分类表记录
		/// </summary>
		/// <param name="productID">产品ID</param>
		public int DeleteCatProduct(int productID)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			// Removes every link of the product across all categories at once; the result is the
			// number of rows removed.
			OleDbCommand oleDbCommand = new OleDbCommand("DELETE FROM CatProduct WHERE ProductID = " + productID, oleDbConn);
			int result = 0;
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
		
		
		/// <summary>
		/// 判断是否已经存在产品分类
		/// </summary>
		/// <param name="productID">产品ID</param>
		/// <param name="categoryID">产品主分类ID</param>
		/// <returns>存在true，不存在false</returns>
		public bool IsCatProductExist(int categoryID, int productID)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand("SELECT COUNT(*) FROM CatProduct WHERE ProductID = " + productID + " AND CategoryID = " + categoryID, oleDbConn);
			// There is no try block, so a failed open or query throws to the caller.
			oleDbConn.Open();
			int i = int.Parse(oleDbCommand.ExecuteScalar().ToString());
			oleDbConn.Close();
			// COUNT(*) always yields one row, and any count above zero, duplicate links included,
			// returns true.
			return (i > 0);
		}


        /// <summary>
        /// 获取产品所有分类
        /// </summary>
        /// <param name="productID">产品ID</param>
        /// <returns>产品所有分类</returns>
        public string GetProductParentIDs(int productID)
        {
            string categoryIDs = "";
            OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
            OleDbCommand oleDbCommand = new OleDbCommand("SELECT CategoryID FROM CatProduct WHERE ProductID = " + productID, oleDbConn);
            oleDbConn.Open();
            OleDbDataReader oleDbReader = oleDbCommand.ExecuteReader();
            // Example: rows with categories 3 then 7 build "3,7,", and the trailing comma is then
            // removed to give "3,7"; no rows leave an empty string.
            while (oleDbReader.Read())
            {
                categoryIDs += oleDbReader.GetInt32(0).ToString() + ",";
            }
            if (categoryIDs.Length > 1)
            {
                categoryIDs = categoryIDs.Remove(categoryIDs.Length - 1, 1);
            }
            oleDbReader.Close();
            oleDbConn.Close();
            return categoryIDs;
        }

        /// <summary>
        /// 获取产品第一个分类
        /// </summary>
        /// <param name="productID">产品ID</param>
        /// <returns>产品第一个分类</returns>
        public int GetFirstProductCategoryID(int productID)
        {
            OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
            // The link with the earliest AddTime wins; ExecuteScalar returns null when the product
            // has no link, which becomes 0 below.
            OleDbCommand oleDbCommand = new OleDbCommand("SELECT Top 1 CategoryID FROM CatProduct WHERE ProductID = " + productID + " order by AddTime asc", oleDbConn);
            oleDbConn.Open();
            object obj = oleDbCommand.ExecuteScalar();
            oleDbConn.Close();
            if (obj != null)
            {
                return int.Parse(obj.ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Counts the CatProduct rows of one category, so a product linked twice to it counts
        /// twice.
        /// </summary>
        public int GetProductNum(int categoryID)
        {
            OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
            OleDbCommand oleDbCommand = new OleDbCommand("SELECT count(*) FROM CatProduct WHERE CategoryID = " + categoryID, oleDbConn);
            oleDbConn.Open();
            object obj = oleDbCommand.ExecuteScalar();
            oleDbConn.Close();
            // COUNT(*) returns a row even with no matches, so an empty category gives 0 from the
            // query itself.
            if (obj != null)
            {
                return int.Parse(obj.ToString());
            }
            else
            {
                return 0;
            }
        }
	}
	#endregion
}
