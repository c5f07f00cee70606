/*
 * Gives every test class one shared database: the static constructor deletes tests.db and runs the
 * schema once per run, and each instance constructor empties the four tables, which works because
 * xUnit builds a new instance per test. Parallel runs are turned off since all tests share that
 * one file.
 */
using System;
using System.Data.OleDb;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeltaRo.Utility.Tests
{
	/// <summary>
	/// A fresh tests.db made once per run from Schema.sql; every test starts on empty tables.
	/// </summary>
	public abstract class DatabaseTest
	{
		static DatabaseTest()
		{
			File.Delete("tests.db");
			Run(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")));
		}

		protected DatabaseTest()
		{
			Run("DELETE FROM CompanyInfoCat; DELETE FROM CompanyInfo; DELETE FROM ColorManage; DELETE FROM CatProduct");
		}

		private static void Run(string sql)
		{
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			oleDbConn.Open();
			try
			{
				foreach (string statement in sql.Split(';'))
				{
					if (statement.Trim() != "")
						new OleDbCommand(statement, oleDbConn).ExecuteNonQuery();
				}
			}
			finally
			{
				// The finally block closes the connection even when a statement throws.
				oleDbConn.Close();
			}
		}
	}
}
