using System.Data;
using System.Data.OleDb;

namespace MeltaRo.Utility
{
	/// <summary>
	/// 数据库操作
	/// </summary>
	public class MyDB
	{
		private static MyDB myDB = new MyDB();

		/// <summary>
		/// 共享实例
		/// </summary>
		public static MyDB GetMyDB
		{
			get { return myDB; }
		}

		/// <summary>
		/// 执行SQL语句
		/// True when the statement changed at least one row; false when it changed none or failed.
		/// </summary>
		/// <param name="strSql">SQL语句</param>
		public bool Execute(string strSql)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbCommand oleDbCommand = new OleDbCommand(strSql, oleDbConn);
			try
			{
				oleDbConn.Open();
				return oleDbCommand.ExecuteNonQuery() > 0;
			}
			catch
			{
				return false;
			}
			finally
			{
				oleDbConn.Close();
			}
		}

		/// <summary>
		/// 查询数据表
		/// </summary>
		/// <param name="strSql">SQL语句</param>
		public DataTable Query(string strSql)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			OleDbDataAdapter da = new OleDbDataAdapter(strSql, oleDbConn);
			DataSet oleSet = new DataSet();
			try
			{
				oleDbConn.Open();
				da.Fill(oleSet, "Table");
			}
			finally
			{
				oleDbConn.Close();
			}
			return oleSet.Tables["Table"];
		}
	}
}
