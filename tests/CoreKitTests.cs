/*
 * Tests core helpers. It covers how a Url is named, turned into a folder, made relative and
 * compared, and how a UrlList adds unique entries and removes equal ones. It also covers how
 * StringManager searches a list of languages and the UI culture, and how CustomDataGridView moves
 * selected rows up and down without passing the edges.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using Xunit;

namespace TELTATRO.CommonDialogsKit.Tests
{
	public class CoreKitTests
	{
		[Fact]
		public void UrlNamesItsFileFolderAndPathRelativeToARoot()
		{
			Url url = new Url("file:///p/sub/a%20b.css");
			Assert.Equal("a b.css", url.Name);
			Assert.Equal("file:///p/sub/", url.ToFolder().ToString());
			Assert.Equal("sub" + Path.DirectorySeparatorChar, url.ToFolder().ToRelative(new Url("file:///p/")).ToFileSystemPath());
			Assert.Equal(".." + Path.DirectorySeparatorChar + "sub" + Path.DirectorySeparatorChar, url.ToFolder().ToRelative(new Url("file:///p/q/")).ToFileSystemPath());
			Assert.Equal("MoveUp.bmp", new Url("resources:Images/MoveUp.bmp").Name);

			// A local path is made a file URI, and urls are equal by that text.
			Url local = new Url(Path.GetFullPath("/p/sub/a b.css"));
			Assert.Equal(url, local);
			Assert.Equal(url.GetHashCode(), local.GetHashCode());
			Assert.Equal(Path.GetFullPath("/p/sub/a b.css"), local.ToFileSystemPath());
			// The same file name in another folder is a different url.
			Assert.NotEqual(url, new Url("file:///p/a%20b.css"));
		}

		[Fact]
		public void UrlListAddsUniqueAndRemovesEveryEqualUrl()
		{
			Url a = new Url("file:///p/a.css");
			Url b = new Url("file:///p/b.css");
			// The collection initializer calls plain Add, so the duplicate a.css is kept, while
			// AddUnique below refuses b.css because an equal url is already listed, leaving the
			// count at 3.
			UrlList list = new UrlList { a, b, new Url("file:///p/a.css") };

			list.AddUnique(new Url("file:///p/b.css"));
			Assert.Equal(3, list.Count);
			Assert.Equal("file:///p/a.css|file:///p/b.css|file:///p/a.css", list.ToString("|"));

			// Removing by equality takes out both a.css entries, not just the first, so only b
			// remains.
			list.RemoveEqual(new Url("file:///p/a.css"));
			Assert.Equal(new[] { b }, list);
			list.AddUnique(a);
			list.RemoveUrls(new UrlList { b });
			Assert.Equal(new[] { a }, list);
		}

		[Fact]
		public void StringManagerAnswersInTheLanguagesAskedInOrder()
		{
			StringList langs = new StringList { "de", "fr" };
			Assert.Equal("Eins", StringManager.Get(langs, GetType(), 1, "One"));
			Assert.Equal("Deux", StringManager.Get(langs, GetType(), 2, "Two"));
			// When no asked language gives string 3, the fallback text passed in is returned.
			Assert.Equal("Three", StringManager.Get(langs, GetType(), 3, "Three"));

			// The UI culture is saved here and restored in finally, so later tests run under their
			// usual culture.
			CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
			try
			{
				// "fr-CA" has no table of its own, so its two-letter language answers.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CA");
				Assert.Equal("Deux", StringManager.Get(GetType(), 2, "Two"));
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = culture;
			}
		}

		[Fact]
		public void MovedRowsStopAtTheEdgesAndStaySelected()
		{
			using (CustomDataGridView grid = new CustomDataGridView())
			{
				grid.AllowUserToAddRows = false;
				grid.Columns.Add("Name", "Name");
				foreach (string name in new[] { "a", "b", "c", "d" })
				{
					grid.Rows.Add(name);
				}
				string[] names() { return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray(); }

				// A selected row behind one at the edge stays too.
				TestSupport.Select(grid, 0, 1, 3);
				grid.MoveSelectedUp();
				// Rows 0 and 1 are already at the top and stay put, while row 3 (d) moves up past
				// c. The order becomes a b d c, and the selection becomes rows 0, 1 and 2.
				Assert.Equal(new[] { "a", "b", "d", "c" }, names());
				Assert.Equal(new[] { 0, 1, 2 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i));

				TestSupport.Select(grid, 1, 3);
				// Row 3 (c) is last and stays, while row 1 (b) swaps with d below it, giving a d b
				// c.
				grid.MoveSelectedDown();
				Assert.Equal(new[] { "a", "d", "b", "c" }, names());
			}
		}
	}
}
