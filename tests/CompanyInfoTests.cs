/*
 * Checks CompanyInfoCatDB and CompanyInfoDB on the shared test database: categories and pages each
 * go through add, list, read, update and delete, the joined table is checked for its category
 * columns and for leaving out pages whose category is absent, and absent IDs must give blank
 * details and no changed rows. Add returns the new ID, and the literal IDs expected here rely on
 * numbering starting at 1 on emptied tables.
 */
using Xunit;

namespace MeltaRo.Utility.Tests
{
	public class CompanyInfoTests : DatabaseTest
	{
		private readonly CompanyInfoCatDB cats = new CompanyInfoCatDB();
		private readonly CompanyInfoDB infos = new CompanyInfoDB();

		[Fact]
		public void CategoriesAreAddedListedReadUpdatedAndDeleted()
		{
			Assert.Equal(1, cats.AddCompanyInfoCat("About", 1, 1));
			Assert.Equal(2, cats.AddCompanyInfoCat("Tom's shop", 2, 0));
			Assert.Equal(1, cats.DeleteCompanyInfoCat(1));
			// With ID 2 still present after deleting 1, the next ID is 3, not a reused 1.
			Assert.Equal(3, cats.AddCompanyInfoCat("News", 3, 1));

			// The listing is expected in ID order, without the deleted category.
			var reader = cats.GetCompanyInfoCats();
			Assert.True(reader.Read());
			Assert.Equal(2, reader.GetInt32(0));
			Assert.Equal("Tom's shop", reader.GetString(1));
			Assert.True(reader.Read());
			Assert.Equal(3, reader.GetInt32(0));
			Assert.False(reader.Read());
			reader.Close();

			Assert.Equal(1, cats.UpdateCompanyInfoCat(3, "It's news", 5, 0));
			CompanyInfoCatDetails details = cats.GetCompanyInfoCatDetails(3);
			Assert.Equal(3, details.CompanyInfoCatID);
			Assert.Equal("It's news", details.CategoryName);
			Assert.Equal(5, details.Sort);
			Assert.Equal(0, details.Status);
		}

		[Fact]
		public void PagesAreAddedListedReadUpdatedAndDeleted()
		{
			// Categories 1 and 2 are never created in this test; adding a page does not require
			// its category to exist.
			Assert.Equal(1, infos.AddCompanyInfo("Story", "Founded", 1, 1, 1));
			Assert.Equal(2, infos.AddCompanyInfo("Tom's page", "It's here", 2, 2, 1));
			Assert.Equal(3, infos.AddCompanyInfo("Terms", "Read", 2, 3, 1));

			var all = infos.GetCompanyInfos();
			int count = 0;
			while (all.Read())
				Assert.Equal(++count, all.GetInt32(0));
			all.Close();
			Assert.Equal(3, count);

			var inCategory = infos.GetCompanyInfos(2);
			Assert.True(inCategory.Read());
			Assert.Equal("Tom's page", inCategory.GetString(1));
			Assert.True(inCategory.Read());
			Assert.Equal(3, inCategory.GetInt32(0));
			Assert.False(inCategory.Read());
			inCategory.Close();
			// This filtered table returns both pages although no category exists here, unlike the
			// unfiltered table, which leaves such pages out.
			Assert.Equal(2, infos.GetCompanyInfosTable(2).Rows.Count);

			// Update returns the number of changed rows; here page 2 moves to category 1 with sort
			// 7 and status 0.
			Assert.Equal(1, infos.UpdateCompanyInfo(2, "Tom's new page", "It's there", 1, 7, 0));
			CompanyInfoDetails details = infos.GetCompanyInfoDetails(2);
			Assert.Equal("Tom's new page", details.InfoTitle);
			Assert.Equal("It's there", details.InfoContent);
			Assert.Equal(1, details.CompanyInfoCatID);
			Assert.Equal(7, details.Sort);
			Assert.Equal(0, details.Status);

			Assert.Equal(1, infos.DeleteCompanyInfo(2));
			Assert.Equal(1, infos.GetCompanyInfosTable(2).Rows.Count);
		}

		[Fact]
		public void JoinedTableCarriesCategoryNameAndLeavesOutPagesWithoutCategory()
		{
			int cat = cats.AddCompanyInfoCat("About", 9, 1);
			infos.AddCompanyInfo("Story", "Founded", cat, 1, 1);
			// Category 99 does not exist, so this page has no match in the join.
			infos.AddCompanyInfo("Lost", "No category", 99, 2, 1);

			var table = infos.GetCompanyInfosTable();
			Assert.Equal(1, table.Rows.Count);
			Assert.Equal("Story", table.Rows[0]["InfoTitle"]);
			Assert.Equal("About", table.Rows[0]["CategoryName"]);
			Assert.Equal(1L, table.Rows[0]["Sort"]);
			// Both tables have a Sort column, so the category's comes back as Sort1; both are long
			// values, page sort 1 and category sort 9.
			Assert.Equal(9L, table.Rows[0]["Sort1"]);
		}

		[Fact]
		public void AbsentIdsGiveBlankDetailsAndNoChanges()
		{
			// An absent ID gives a details object with default fields, not null.
			Assert.Null(cats.GetCompanyInfoCatDetails(5).CategoryName);
			Assert.Equal(0, cats.UpdateCompanyInfoCat(5, "None", 1, 1));
			Assert.Equal(0, cats.DeleteCompanyInfoCat(5));

			CompanyInfoDetails details = infos.GetCompanyInfoDetails(5);
			Assert.Null(details.InfoTitle);
			Assert.Equal(0, details.CompanyInfoID);
			Assert.Equal(0, infos.UpdateCompanyInfo(5, "None", "None", 1, 1, 1));
			Assert.Equal(0, infos.DeleteCompanyInfo(5));
		}
	}
}
