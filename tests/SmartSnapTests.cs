/*
 * Tests SmartSnap, which moves a point or rectangle onto a nearby edge or centre of the rectangles
 * added to it, and draws guides for its snaps. The cases cover the tolerance, which candidate
 * wins, the opposite-edge fallback, and rectangles snapped by their right edge. They also check
 * that a centre snap replaces an edge guide and that settings survive a save and load.
 */
using System.Drawing;
using Xunit;
using Side = TELTATRO.CommonDialogsKit.SmartSnap.SnapSideType;

namespace TELTATRO.CommonDialogsKit.Tests
{
	public class SmartSnapTests
	{
		/// <summary>
		/// Each snapper is enabled and holds the given rectangles in order, and that order decides
		/// which candidate wins.
		/// </summary>
		static SmartSnap Make(params Rectangle[] rectangles)
		{
			SmartSnap snap = new SmartSnap();
			snap.Enabled = true;
			foreach (Rectangle r in rectangles)
			{
				snap.AddRectangle(r);
			}
			return snap;
		}

		/// <summary>
		/// Compares by ARGB value, so a named colour matches the same colour read back from a
		/// bitmap pixel.
		/// </summary>
		static bool Is(Color expected, Color actual) { return expected.ToArgb() == actual.ToArgb(); }

		[Fact]
		public void SnapsToEdgesAndCentresDrawsTheGuideAndKeepsItsSettings()
		{
			SmartSnap snap = Make(new Rectangle(20, 10, 30, 10), new Rectangle(20, 60, 40, 10));

			Point centre = new Point(44, 22);
			Assert.True(snap.SnapCenter(ref centre));
			// The centres are (35, 15) and (40, 65); (44, 22) lies near the first one on both axes
			// and moves onto it.
			Assert.Equal(new Point(35, 15), centre);
			Point far = new Point(90, 90);
			Assert.False(snap.Snap(ref far, Side.Right, true));
			Assert.Equal(new Point(90, 90), far);

			snap.ClearSnappedLines();
			Point p = new Point(27, 40);
			Assert.True(snap.Snap(ref p, Side.Left, false));
			// Both rectangles have their left edge at x = 20, 7 away from 27, so x snaps to 20 and
			// y is kept.
			Assert.Equal(new Point(20, 40), p);

			// The guide runs along x = 20 across both rectangles, which are outlined.
			using (Bitmap b = TestSupport.Paint(100, 100, snap.Draw))
			{
				for (int y = 10; y < 70; y++)
				{
					Assert.True(Is(snap.EdgeSnapColor, b.GetPixel(20, y)), "guide at " + y);
				}
				Assert.True(TestSupport.IsWhite(b.GetPixel(20, 5)));
				Assert.True(TestSupport.IsWhite(b.GetPixel(20, 75)));
				Assert.False(TestSupport.IsWhite(b.GetPixel(35, 10)));
				Assert.False(TestSupport.IsWhite(b.GetPixel(60, 65)));
			}

			TestSupport.WithSettings(open =>
			{
				snap.Tolerance = 4;
				using (var reg = open()) { snap.SaveSettings(reg); }

				SmartSnap loaded = new SmartSnap();
				using (var reg = open()) { loaded.LoadSettings(reg); }
				Assert.True(loaded.Enabled);
				Assert.Equal(4, loaded.Tolerance);
			});
		}

		[Fact]
		public void ToleranceIsInclusiveAndTheFirstCandidateWins()
		{
			SmartSnap snap = Make(new Rectangle(0, 0, 100, 100), new Rectangle(5, 0, 100, 100));

			// 10 from the first left edge is still within reach, though the second lies nearer.
			Point p = new Point(10, 50);
			Assert.True(snap.SnapVertical(ref p, Side.Left));
			Assert.Equal(0, p.X);

			Point beyond = new Point(16, 50);
			// 16 is 16 from the first left edge and 11 from the second, both out of reach, so
			// nothing moves.
			Assert.False(snap.SnapVertical(ref beyond, Side.Left));
			Assert.Equal(16, beyond.X);
		}

		[Fact]
		public void SnapOppositeFallsBackToTheOppositeEdge()
		{
			SmartSnap snap = Make(new Rectangle(0, 0, 50, 50));

			Point p = new Point(53, 20);
			Assert.False(snap.Snap(ref p, Side.Left, false));
			// 53 is 53 from the only left edge, so a plain left snap fails; once the opposite side
			// is allowed, the right edge at 50 is 3 away and wins.
			Assert.True(snap.Snap(ref p, Side.Left, true));
			Assert.Equal(50, p.X);
		}

		[Fact]
		public void ARectangleSnappedByItsRightEdgeKeepsItsSize()
		{
			SmartSnap snap = Make(new Rectangle(0, 0, 55, 10));

			Rectangle r = new Rectangle(0, 30, 50, 10);
			Assert.True(snap.Snap(ref r, Side.Right, false));
			// The right edge at 50 moves to 55 by shifting x from 0 to 5, and the width stays 50.
			Assert.Equal(new Rectangle(5, 30, 50, 10), r);
		}

		[Fact]
		public void ACentreSnapDropsTheEdgeGuide()
		{
			SmartSnap snap = Make(new Rectangle(20, 20, 40, 40));

			Point p = new Point(24, 90);
			Assert.True(snap.SnapVertical(ref p, Side.Left));
			p = new Point(37, 90);
			Assert.True(snap.SnapCenterVertical(ref p));

			using (Bitmap b = TestSupport.Paint(100, 100, snap.Draw))
			{
				Assert.True(Is(snap.CenterSnapColor, b.GetPixel(40, 75)));
				// Nothing is drawn at x = 20, so the centre guide at x = 40 has replaced the
				// earlier edge guide.
				Assert.True(TestSupport.IsWhite(b.GetPixel(20, 75)));
			}
		}
	}
}
