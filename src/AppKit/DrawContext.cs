/*
 * Wraps the Graphics of a single paint event and passes each line and rectangle call straight
 * through to it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Draws on the Graphics of a paint event.
	/// </summary>
	public class DrawContext
	{
		private Graphics mGraphics;

		/// <summary>
		/// The Graphics belongs to that paint event, so the context is usable only while it runs.
		/// </summary>
		public DrawContext(PaintEventArgs e) { mGraphics = e.Graphics; }

		public void DrawLine(Pen pen, int x1, int y1, int x2, int y2) { mGraphics.DrawLine(pen, x1, y1, x2, y2); }
		public void DrawLine(Pen pen, Point p1, Point p2) { mGraphics.DrawLine(pen, p1, p2); }
		public void DrawRectangle(Pen pen, Rectangle r) { mGraphics.DrawRectangle(pen, r); }
	}
}
