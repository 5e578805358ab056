/*
 * Checks that two menu commands put items into a context menu with the expected texts, tooltips
 * and 16×16 images. It also checks that clicking each item sends the matching command to the
 * test's responder. The grid command adds a single "Grid" submenu that holds three items, and the
 * smart-snap command adds one item directly.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using Xunit;

namespace TELTATRO.CommonDialogsKit.Tests
{
	public class CommandTests
	{
		/// <summary>
		/// xUnit creates a new class instance for each test, so every test starts with an empty
		/// command list.
		/// </summary>
		TestCaller mResponder = new TestCaller();

		[Fact]
		public void GridMenuAddsItsThreeCommandsAndEachClickSendsItsOwn()
		{
			Router.FirstResponder = mResponder;
			using (ContextMenuStrip menu = new ContextMenuStrip())
			{
				new MenuGridCommand().AddTo(mResponder, menu);
				ToolStripMenuItem grid = (ToolStripMenuItem)menu.Items.Cast<ToolStripItem>().Single();
				ToolStripItem[] items = grid.DropDownItems.Cast<ToolStripItem>().ToArray();
				Assert.Equal("Grid", grid.Text);
				Assert.Equal(new[] { "Snap to Grid", "Show Grid", "Edit Grid..." }, items.Select(i => i.Text));
				Assert.Equal(new[] { "Snap elements to the Layout Grid", "Show the Layout Grid", "Edit the Grid Size" }, items.Select(i => i.ToolTipText));
				Assert.Equal(new Size(16, 16), items[2].Image.Size);

				foreach (ToolStripItem item in items)
				{
					item.PerformClick();
				}
				// There is one recorded command per click, in click order, so each item is shown
				// to send its own command type.
				Assert.Equal(new[] { typeof(ViewEnableGridCommand), typeof(ViewShowGridCommand), typeof(ViewEditGridCommand) }, mResponder.Commands.Select(c => c.GetType()));
			}
		}

		[Fact]
		public void SmartSnapCommandAddsItsItemAndAClickSendsIt()
		{
			using (ContextMenuStrip menu = new ContextMenuStrip())
			{
				new ViewEnableSnapCommand().AddTo(mResponder, menu);
				ToolStripItem item = menu.Items[0];
				Assert.Equal("Smart Snap", item.Text);
				Assert.Equal("Snap frames to other display positions", item.ToolTipText);
				Assert.Equal(new Size(16, 16), item.Image.Size);

				item.PerformClick();
				Assert.IsType<ViewEnableSnapCommand>(mResponder.Commands.Single());
			}
		}
	}
}
