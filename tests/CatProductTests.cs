/*
 * Checks CatProductDB on the shared test database: one test takes links through add, list, read,
 * update and delete, and the other checks the per-product and per-category queries, including the
 * values for a product or category with no links.
 */
using System;
using Xunit;

namespace MeltaRo.Utility.Tests
{
	public class CatProductTests : DatabaseTest
	{
		/// <summary>
		/// xUnit builds a new class instance for each test, so each test gets its own CatProductDB.
		/// </summary>
		private readonly CatProductDB links = new CatProductDB();

		[Fact]
		public void LinksAreAddedListedReadUpdatedAndDeleted()
		{
			// The seconds in this time check that AddTime is read back unchanged to the second.
			int first = links.AddCatProduct(3, 10, 1, new DateTime(2026, 2, 1, 9, 30, 15));
			int second = links.AddCatProduct(7, 10, 2, new DateTime(2026, 3, 1));
			Assert.True(first > 0);
			Assert.True(second > first);

			var reader = links.GetCatProducts();
			Assert.True(reader.Read());
			Assert.Equal(first, reader.GetInt32(0));
			Assert.Equal(3, reader.GetInt32(1));
			Assert.True(reader.Read());
			Assert.Equal(second, reader.GetInt32(0));
			Assert.Equal(7, reader.GetInt32(1));
			reader.Close();

			// The argument is a category; at this point category 3 has only the link to product
			// 10.
			CatProductDetails details = links.GetCatProductDetails(3);
			Assert.Equal(10, details.ProductID);
			Assert.Equal(new DateTime(2026, 2, 1, 9, 30, 15), details.AddTime);
			// A second link in category 3 makes the update, keyed by category and product, pick
			// product 10 out of two and report 1 changed row.
			links.AddCatProduct(3, 12, 4, new DateTime(2026, 4, 1));
			Assert.Equal(1, links.UpdateCatProduct(3, 10, 5, new DateTime(2025, 12, 31, 23, 59, 59)));
			Assert.Equal("3", links.GetProductParentIDs(12));
			details = links.GetCatProductDetails(3);
			Assert.Equal(10, details.ProductID);
			Assert.Equal(5, details.Sort);
			Assert.Equal(new DateTime(2025, 12, 31, 23, 59, 59), details.AddTime);

			Assert.True(links.IsCatProductExist(7, 10));
			// Argument order is category then product, so the swapped pair is not found.
			Assert.False(links.IsCatProductExist(10, 7));
			links.AddCatProduct(9, 10, 1, DateTime.Now);
			// Product 10 now has links in categories 3, 7 and 9, and deleting by product is
			// expected to report all 3.
			Assert.Equal(3, links.DeleteCatProduct(10));
			Assert.False(links.IsCatProductExist(7, 10));
			Assert.True(links.IsCatProductExist(3, 12));
		}

		[Fact]
		public void ProductCategoriesFirstCategoryAndCategoryCounts()
		{
			links.AddCatProduct(3, 1, 1, new DateTime(2026, 2, 1));
			links.AddCatProduct(7, 1, 1, new DateTime(2025, 12, 1));
			links.AddCatProduct(5, 2, 1, new DateTime(2026, 1, 1));
			links.AddCatProduct(3, 6, 1, new DateTime(2026, 1, 1));

			Assert.Equal("3,7", links.GetProductParentIDs(1));
			// Category 7 wins because its link has the earlier AddTime, though it was added
			// second.
			Assert.Equal(7, links.GetFirstProductCategoryID(1));
			Assert.Equal(2, links.GetProductNum(3));
			Assert.Equal("5", links.GetProductParentIDs(2));
			// A product with no links gives an empty string and 0 rather than an error.
			Assert.Equal("", links.GetProductParentIDs(4));
			Assert.Equal(0, links.GetFirstProductCategoryID(4));
			Assert.Equal(0, links.GetProductNum(4));
		}
	}
}
