/*
 * Checks ColorManageDB on the shared test database: one test takes a colour through add, list,
 * change and delete, and the other checks that lookups match only a whole name and that an absent
 * ID gives false or null.
 */
using Xunit;

namespace MeltaRo.Utility.Tests
{
	public class ColorManageTests : DatabaseTest
	{
		private readonly ColorManageDB colors = new ColorManageDB();

		[Fact]
		public void ColoursAreAddedListedChangedAndDeleted()
		{
			Assert.True(colors.AddColor("Red", "red.gif"));
			Assert.True(colors.AddColor("Blu", "blu.gif"));
			var all = colors.GetAllColor();
			Assert.Equal(2, all.Rows.Count);
			// The second row is expected to be the second colour added; parsing the text accepts
			// any integer column type.
			int blue = int.Parse(all.Rows[1]["color_id"].ToString());

			Assert.True(colors.UpdateColor(blue, "Navy", "navy.gif"));
			Assert.Equal("navy.gif", colors.GetColorInfoById(blue).Rows[0]["pic_name"]);
			// The apostrophe checks that such a name is stored and read back intact.
			Assert.True(colors.UpdateColorName(blue, "Tom's blue"));
			Assert.Equal("Tom's blue", colors.GetColorNameByColorId(blue));
			Assert.True(colors.isExists("Tom's blue"));
			// Renaming alone leaves the picture file as the earlier update set it.
			Assert.Equal("navy.gif", colors.GetColorInfoById(blue).Rows[0]["pic_name"]);

			Assert.True(colors.DeleteColor(blue));
			// A deleted or absent ID gives null, not an empty table.
			Assert.Null(colors.GetColorInfoById(blue));
			Assert.False(colors.isExists("Tom's blue"));
		}

		[Fact]
		public void PartOfANameOrAnAbsentIdIsNotFound()
		{
			colors.AddColor("Red", "red.gif");
			Assert.False(colors.isExists("Re"));
			// A trailing space is enough to miss, so the match is exact.
			Assert.False(colors.isExists("Red "));
			Assert.False(colors.DeleteColor(99));
			Assert.Null(colors.GetColorInfoById(99));
		}
	}
}
