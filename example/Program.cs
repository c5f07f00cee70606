/*
 * Builds a fresh example database from the schema script, then fills the company info, colour and
 * category–product tables through the MeltaRo.Utility data classes and prints what each gives
 * back. The schema runs first on its own connection, which is closed before any data class is
 * used. DataRow comes through the SystemData extern alias, so the System.Data reference must carry
 * that alias.
 */
extern alias SystemData;
using System;
using System.Data.OleDb;
using System.IO;
using MeltaRo.Utility;
using DataRow = SystemData::System.Data.DataRow;

namespace Example
{
	class Program
	{
		static void Main()
		{
			// 新建数据库: a fresh example.db made from Schema.sql, one statement a command.
			File.Delete("example.db");
			// Schema.sql is read from beside the program's files, while example.db is a path
			// relative to the working directory.
			string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
			OleDbConnection oleDbConn = new OleDbConnection(ConnectionString.GetConnectionString());
			oleDbConn.Open();
			// Splitting on every semicolon means no statement in the schema may hold a semicolon
			// of its own, such as inside a string literal.
			foreach (string statement in schema.Split(';'))
			{
				if (statement.Trim() != "")
					new OleDbCommand(statement, oleDbConn).ExecuteNonQuery();
			}
			oleDbConn.Close();

			CompanyInfoCatDB cats = new CompanyInfoCatDB();
			CompanyInfoDB infos = new CompanyInfoDB();
			// The returned ID is what links each page below to its category; the two numbers are
			// sort and status, as the details tests read them back.
			int about = cats.AddCompanyInfoCat("About us", 1, 1);
			int service = cats.AddCompanyInfoCat("Service", 2, 1);
			infos.AddCompanyInfo("Our story", "Founded in 2001.", about, 1, 1);
			infos.AddCompanyInfo("Shipping", "Orders ship within two days.", service, 1, 1);
			Console.WriteLine("Company info with categories:");
			foreach (DataRow row in infos.GetCompanyInfosTable().Rows)
				Console.WriteLine("  {0} {1} [{2}]", row["CompanyInfoID"], row["InfoTitle"], row["CategoryName"]);

			ColorManageDB colors = new ColorManageDB();
			colors.AddColor("Red", "red.gif");
			colors.AddColor("Blu", "blue.gif");
			foreach (DataRow row in colors.GetAllColor().Rows)
			{
				// Convert.ToInt32 accepts whatever integer type the column holds, where an
				// unboxing cast would need the exact type.
				if (row["color_name"].ToString() == "Blu")
					colors.UpdateColorName(Convert.ToInt32(row["color_id"]), "Blue");
			}
			Console.WriteLine("Colours:");
			foreach (DataRow row in colors.GetAllColor().Rows)
				Console.WriteLine("  {0} {1} {2}", row["color_id"], row["color_name"], row["pic_name"]);

			CatProductDB links = new CatProductDB();
			links.AddCatProduct(7, 100, 1, new DateTime(2026, 2, 1));
			links.AddCatProduct(3, 100, 1, new DateTime(2025, 12, 1));
			links.AddCatProduct(3, 101, 1, new DateTime(2026, 3, 1));
			// Product 100 is linked to categories 7 and 3; the tests expect the first category to
			// be the link with the earliest AddTime, which is 3 here even though 7 was added
			// first.
			Console.WriteLine("Product 100 is in categories {0}; its first category is {1}.", links.GetProductParentIDs(100), links.GetFirstProductCategoryID(100));
			// Category 3 links products 100 and 101, so the count is 2.
			Console.WriteLine("Category 3 holds {0} products.", links.GetProductNum(3));
		}
	}
}
