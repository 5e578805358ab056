/*
 * Tests the page-layout and stylesheet link dialogs through a TestCaller that supplies the
 * project's files and records commands and property writes. Each dialog lists candidate files,
 * leaving out the source document, in one table and the current links in another. Buttons and
 * double-clicks are exercised to add, remove, add new, open, reorder and confirm. Preview mode
 * must leave the links alone, ask nothing of the caller and send no command.
 */
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using Xunit;

namespace TELTATRO.CommonDialogsKit.Tests
{
	public class LinkDialogTests
	{
		TestCaller mCaller = new TestCaller();
		static readonly Url A = new Url("file:///project/a.x");
		static readonly Url B = new Url("file:///project/sub/b.x");
		static readonly Url C = new Url("file:///project/c.x");
		/// <summary>
		/// Listed among the project files in several tests but never offered, since it is the
		/// document the links belong to.
		/// </summary>
		static readonly Url Source = new Url("file:///project/source.x");

		static object[] Column(DataGridView grid, int column) { return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value).ToArray(); }

		static void Click(Form dialog, string button) { TestSupport.Find<Button>(dialog, button).PerformClick(); }

		ManagePageLayoutLinksDialog OpenLayouts(bool preview, params Url[] links)
		{
			ManagePageLayoutLinksDialog dialog = new ManagePageLayoutLinksDialog();
			dialog.Caller = mCaller;
			dialog.PageLayoutProvider = mCaller;
			dialog.SourceUrl = Source;
			dialog.PreviewMode = preview;
			dialog.LinkList.AddRange(links);
			return TestSupport.Open(dialog);
		}

		ManageStylesheetLinksDialog OpenStylesheets(params Url[] links)
		{
			ManageStylesheetLinksDialog dialog = new ManageStylesheetLinksDialog(new Url("file:///project/"));
			dialog.Holder = mCaller;
			dialog.StylesheetProvider = mCaller;
			dialog.SourceUrl = Source;
			dialog.LinkList.AddRange(links);
			return TestSupport.Open(dialog);
		}

		[Fact]
		public void PageLayoutLinksAddRemoveAddNewAndOpenThroughTheCaller()
		{
			mCaller.Files.AddRange(new[] { A, Source, B });
			using (var dialog = OpenLayouts(false))
			{
				var current = TestSupport.Find<DataGridView>(dialog, "mCurrent");
				var layouts = TestSupport.Find<DataGridView>(dialog, "mPageLayoutsTable");
				Assert.Equal(new object[] { "a.x", "b.x" }, Column(layouts, 0));

				TestSupport.Select(layouts, 1);
				Click(dialog, "mAdd");
				TestSupport.Select(layouts, 0);
				TestSupport.Raise(layouts, "OnDoubleClick");
				// Adding b.x and then double-clicking a.x appends each in turn, so the links read
				// B then A.
				Assert.Equal(new[] { B, A }, dialog.LinkList);
				Assert.Equal(new object[] { "b.x", "a.x" }, Column(current, 0));

				TestSupport.Select(current, 0);
				Click(dialog, "mRemove");
				Click(dialog, "mAddNew");
				// Add New puts the file returned by the caller's add dialog among the candidates,
				// not among the links, as the final link list shows.
				Assert.Equal(new object[] { "a.x", "b.x", "New1.x" }, Column(layouts, 0));

				TestSupport.Select(current, 0);
				Click(dialog, "mOpen");
				// Open sends exactly one command, carrying the selected link's url, through the
				// caller.
				Assert.Equal(A, ((FileOpenThisFileCommand)mCaller.Commands.Single()).Url);
				Click(dialog, "mOK");
				Assert.Equal(new[] { A }, dialog.LinkList);
			}
		}

		[Fact]
		public void PageLayoutLinksAddOnceOnlyAndOfferNothingWithoutLayouts()
		{
			mCaller.Files.Add(A);
			using (var dialog = OpenLayouts(false))
			{
				var layouts = TestSupport.Find<DataGridView>(dialog, "mPageLayoutsTable");
				TestSupport.Select(layouts, 0);
				Click(dialog, "mAdd");
				TestSupport.Raise(layouts, "OnDoubleClick");
				// Adding the same layout a second time still leaves a single link.
				Assert.Equal(new[] { A }, dialog.LinkList);
			}

			mCaller.Files.Clear();
			using (var dialog = OpenLayouts(false))
			{
				var layouts = TestSupport.Find<DataGridView>(dialog, "mPageLayoutsTable");
				// With no layouts, the table shows one placeholder row, and selecting it leaves
				// Add disabled.
				Assert.Equal(new object[] { "(there are no page layouts)" }, Column(layouts, 0));
				TestSupport.Select(layouts, 0);
				Assert.False(TestSupport.Find<Button>(dialog, "mAdd").Enabled);
			}
		}

		[Fact]
		public void PageLayoutLinksInPreviewModeAskNothingAndChangeNothing()
		{
			mCaller.Files.Add(B);
			using (var dialog = OpenLayouts(true, A))
			{
				TestSupport.Select(TestSupport.Find<DataGridView>(dialog, "mCurrent"), 0);
				Click(dialog, "mRemove");
				Click(dialog, "mAddNew");
				Click(dialog, "mOpen");
				// Asked counts every collect and add-new call, so zero means the preview dialog
				// never asked the caller for anything.
				Assert.Equal(0, mCaller.Asked);
				Assert.Equal(new[] { A }, dialog.LinkList);
				Assert.Empty(mCaller.Commands);
			}
		}

		[Fact]
		public void StylesheetLinksAddRemoveAddNewOpenAndWriteTheOrderedLinksOnOK()
		{
			mCaller.Files.AddRange(new[] { A, Source, B, C });
			using (var dialog = OpenStylesheets(C))
			{
				dialog.Caller = mCaller;
				var current = TestSupport.Find<DataGridView>(dialog, "mCurrent");
				var sheets = TestSupport.Find<DataGridView>(dialog, "mStylesheetsTable");
				// C is already linked, so only a.x and b.x are offered.
				Assert.Equal(new object[] { "a.x", "b.x" }, Column(sheets, 0));
				// The second column shows each file's folder relative to the project root given to
				// the constructor, and is empty for the root itself.
				Assert.Equal(new object[] { "", "sub/" }, Column(sheets, 1));

				TestSupport.Select(sheets, 1);
				Click(dialog, "mAdd");
				TestSupport.Select(sheets, 0);
				TestSupport.Raise(sheets, "OnDoubleClick");
				Assert.Equal(new[] { C, B, A }, dialog.LinkList);

				TestSupport.Select(current, 0);
				Click(dialog, "mRemove");
				TestSupport.Select(current, 1);
				// With C removed the links are B and A, so row 1 is A; double-clicking it removes
				// that link, and both removed files return to the candidates in removal order.
				TestSupport.Raise(current, "OnDoubleClick");
				Assert.Equal(new object[] { "b.x" }, Column(current, 0));
				Assert.Equal(new object[] { "c.x", "a.x" }, Column(sheets, 0));

				Click(dialog, "mAddNew");
				Assert.Equal(new object[] { "c.x", "a.x", "New1.x" }, Column(sheets, 0));
				TestSupport.Select(sheets, 1);
				Click(dialog, "mOpen");
				Assert.Equal(A, ((FileOpenThisFileCommand)mCaller.Commands.Single()).Url);

				TestSupport.Select(sheets, 0);
				Click(dialog, "mAdd");
				Click(dialog, "mOK");
				// OK writes the links in their order, joined by semicolons, into the
				// primaryStylesheet property.
				Assert.Equal("file:///project/sub/b.x;file:///project/c.x", mCaller.Properties["prop/primaryStylesheet"]);
			}
		}

		[Fact]
		public void StylesheetUpAndDownReorderTheLinksAndTheRowsAlike()
		{
			using (var dialog = OpenStylesheets(A, B, C))
			{
				var current = TestSupport.Find<DataGridView>(dialog, "mCurrent");
				var up = TestSupport.Find<Button>(dialog, "mUp");
				TestSupport.Select(current, 2);
				Assert.False(TestSupport.Find<Button>(dialog, "mDown").Enabled);

				up.PerformClick();
				up.PerformClick();
				Assert.Equal(new[] { C, A, B }, dialog.LinkList);
				Assert.Equal(new object[] { "c.x", "a.x", "b.x" }, Column(current, 0));
				// Two moves bring C to the top, where Up is disabled; the links and the rows move
				// together.
				Assert.False(up.Enabled);

				Click(dialog, "mDown");
				Assert.Equal(new[] { A, C, B }, dialog.LinkList);
				Assert.Equal(new object[] { "a.x", "c.x", "b.x" }, Column(current, 0));
				// The moved link stays selected at its new index.
				Assert.Equal(1, current.SelectedRows[0].Index);
			}
		}
	}
}
