/*
 * Tests Griddifier, which snaps values to the nearest multiple of the grid cell on each axis.
 * Integers round half up, floats are truncated first, a zero axis or a disabled grid leaves values
 * alone, and a rectangle snaps its location and its size separately. It also checks that settings
 * survive a save and load, that drawing with a zero height returns, and that GridPreview paints a
 * dot at each inner cell corner.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TELTATRO.CommonDialogsKit.Tests
{
	public class GriddifierTests
	{
		[Fact]
		public void SnapsNumbersPointsSizesAndRectanglesAndKeepsItsSettings()
		{
			Griddifier grid = new Griddifier();
			grid.GridSize = new Size(10, 20);

			// With a 10 by 20 grid, 27 is nearest 30 on x, and 33 is 13 past 20 but only 7 short
			// of 40 on y.
			Assert.Equal(30, grid.GriddifyX(27));
			Assert.Equal(40, grid.GriddifyY(33));
			Point p = new Point(27, 33);
			grid.Griddify(ref p);
			Assert.Equal(new Point(30, 40), p);
			Size s = new Size(12, 9);
			grid.Griddify(ref s);
			// A size snaps the same way: 12 goes to 10, and 9 goes to 0 because it is under half
			// of 20.
			Assert.Equal(new Size(10, 0), s);

			TestSupport.WithSettings(open =>
			{
				grid.Show = true;
				grid.Enabled = false;
				using (var reg = open()) { grid.SaveSettings(reg); }

				Griddifier loaded = new Griddifier();
				using (var reg = open()) { loaded.LoadSettings(reg); }
				Assert.True(loaded.Show);
				Assert.False(loaded.Enabled);
				Assert.Equal(new Size(10, 20), loaded.GridSize);
			});
		}

		[Fact]
		public void RoundsHalfUpOnBothSidesOfZero()
		{
			Griddifier grid = new Griddifier();

			// The default x cell acts as 10 here: 14 goes down to 10, 15 sits exactly halfway and
			// goes up to 20, and -4 rounds to 0.
			Assert.Equal(10, grid.GriddifyX(14));
			Assert.Equal(20, grid.GriddifyX(15));
			Assert.Equal(0, grid.GriddifyX(-4));
		}

		[Fact]
		public void LeavesAZeroAxisAndEverythingWhenDisabled()
		{
			Griddifier grid = new Griddifier();
			grid.GridSize = new Size(0, 10);
			Point p = new Point(13, 13);
			grid.Griddify(ref p);
			// The x cell is zero, so 13 stays; y snaps 13 down to 10.
			Assert.Equal(new Point(13, 10), p);

			grid.Enabled = false;
			Rectangle r = new Rectangle(13, 13, 17, 17);
			grid.Griddify(ref r);
			Assert.Equal(new Rectangle(13, 13, 17, 17), r);
			// While disabled, even a float comes back untouched rather than truncated.
			Assert.Equal(14.9f, grid.GriddifyY(14.9f));
		}

		[Fact]
		public void TruncatesAFloatBeforeSnapping()
		{
			Griddifier grid = new Griddifier();

			// 14.9 is taken as 14, which lies nearer 10 than 20.
			Assert.Equal(10f, grid.GriddifyX(14.9f));
			PointF p = new PointF(14.9f, 25.5f);
			grid.Griddify(ref p);
			// 14.9 truncates to 14 and snaps to 10; 25.5 truncates to 25, the midpoint, which
			// rounds up to 30.
			Assert.Equal(new PointF(10, 30), p);
		}

		[Fact]
		public void SnapsARectangleByItsLocationAndItsSize()
		{
			Griddifier grid = new Griddifier();
			Rectangle r = new Rectangle(14, 16, 14, 16);
			grid.Griddify(ref r);

			// The right edge, 28 before, lands at 30 only because location and size both moved.
			Assert.Equal(new Rectangle(10, 20, 10, 20), r);
		}

		[Fact]
		public void DrawsNothingAndReturnsForAZeroHeight()
		{
			Griddifier grid = new Griddifier();
			grid.GridSize = new Size(10, 0);

			// Run aside, so a loop that never ends fails the test instead of hanging the run.
			Bitmap painted = null;
			Thread paint = new Thread(() => painted = TestSupport.Paint(60, 50, c => grid.Draw(c, new Rectangle(0, 0, 60, 50))));
			paint.IsBackground = true;
			paint.Start();
			Assert.True(paint.Join(5000), "Draw did not return");
			Assert.True(TestSupport.IsWhite(painted.GetPixel(10, 10)));
		}

		[Fact]
		public void PreviewPaintsGridDotsOneCellApartAcrossTheControl()
		{
			using (Form form = new Form())
			using (GridPreview preview = new GridPreview())
			{
				form.ClientSize = new Size(60, 50);
				form.Controls.Add(preview);
				preview.Grid.GridSize = new Size(10, 10);

				using (Bitmap bitmap = new Bitmap(60, 50))
				{
					preview.DrawToBitmap(bitmap, new Rectangle(0, 0, 60, 50));
					// No dot falls on row or column 0, so the top-left pixel serves as the
					// background colour.
					Color background = bitmap.GetPixel(0, 0);

					// Dots start one cell in, then repeat every cell to the far edges.
					for (int x = 0; x < 60; x++)
					{
						for (int y = 0; y < 50; y++)
						{
							bool dot = x > 0 && y > 0 && x % 10 == 0 && y % 10 == 0;
							Assert.True(dot == (bitmap.GetPixel(x, y) != background), x + "," + y);
						}
					}
				}
			}
		}
	}
}
