using System.Drawing;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// The centre of a rectangle and the middles of its four edges.
	/// </summary>
	public static class RectangleExtensions
	{
		public static Point Center(this Rectangle r) { return new Point(r.X + r.Width / 2, r.Y + r.Height / 2); }
		public static Point CenterLeft(this Rectangle r) { return new Point(r.Left, r.Center().Y); }
		public static Point CenterRight(this Rectangle r) { return new Point(r.Right, r.Center().Y); }
		public static Point CenterTop(this Rectangle r) { return new Point(r.Center().X, r.Top); }
		public static Point CenterBottom(this Rectangle r) { return new Point(r.Center().X, r.Bottom); }
	}
}
