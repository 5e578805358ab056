using System.Drawing;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CommonDialogsKit
{
	public class Griddifier : IGriddifier
	{
		private Size mGridSize = new Size(10, 10);
		private bool mEnabled = true;
		private bool mShow;

		public Size GridSize { get { return mGridSize; } set { mGridSize = value; } }
		public bool Enabled { get { return mEnabled; } set { mEnabled = value; } }
		public bool Show { get { return mShow; } set { mShow = value; } }

		public Griddifier() { }
		public Griddifier Clone() { return (Griddifier)MemberwiseClone(); }
		

		public float GriddifyX(float x)
		{
			if (!mEnabled) { return x; }

			// The other axis is set to 0 so only this axis is snapped; the float is truncated
			// first.
			Point p = new Point((int)x, 0);
			Griddify(ref p);
			return p.X;
		}

		public float GriddifyY(float y)
		{
			if (!mEnabled) { return y; }

			Point p = new Point(0, (int)y);
			Griddify(ref p);
			return p.Y;
		}

		public int GriddifyX(int x)
		{
			if (!mEnabled) { return x; }

			Point p = new Point(x, 0);
			Griddify(ref p);
			return p.X;
		}

		public int GriddifyY(int y)
		{
			if (!mEnabled) { return y; }

			Point p = new Point(0, y);
			Griddify(ref p);
			return p.Y;
		}

		/// <summary>
		/// Corrects the given Point to the Nearest GridPoint using the current GridSize
		/// </summary>
		public void Griddify(ref PointF p)
		{
			if (!mEnabled) { return; }

			// Truncates to int before snapping, so 14.9 is treated as 14 and the fractional part
			// is always lost, even when it already lies on the grid.
			var temp = new Point((int)p.X, (int)p.Y);
			Griddify(ref temp);
			p.X = temp.X;
			p.Y = temp.Y;
		}

		public void Griddify(ref Point p)
		{
			if (!mEnabled) { return; }

			int width = mGridSize.Width;
			int height = mGridSize.Height;

			int errorX;
			int errorY;

			// A zero grid dimension leaves that axis unchanged instead of dividing by zero.
			if (width != 0)
			{
				errorX = ((p.X % width) + width) % width;
				// Rounds half up: with width 10, 14 gives error 4 and goes to 10, 15 gives 5 and
				// goes to 20; a negative remainder is taken from the line below, so -7 gives
				// error 3 and goes to -10, and -4 goes to 0.
				errorX = (errorX < (width / 2.0)) ? -errorX : width - errorX;
				p.X = p.X + errorX;
			}

			if (height != 0)
			{
				errorY = ((p.Y % height) + height) % height;
				errorY = (errorY < (height / 2.0)) ? -errorY : height - errorY;
				p.Y = p.Y + errorY;
			}
		}

		/// <summary>
		/// Corrects the given Size to the nearest GridPoint using the current GridSize
		/// </summary>
		public void Griddify(ref Size s)
		{
			Point p = new Point(s.Width, s.Height);
			Griddify(ref p);
			s.Width = p.X;
			s.Height = p.Y;
		}

		/// <summary>
		/// Corrects the given Rectangle to the nearest GridPoint using the current GridSize
		/// </summary>
		public void Griddify(ref Rectangle r)
		{
			// Location and size are snapped separately, so the right and bottom edges land on grid
			// lines only when the location does too.
			Point p = r.Location;
			Size s = r.Size;
			Griddify(ref p);
			Griddify(ref s);
			r.Size = s;
			r.Location = p;
		}

		/// <summary>
		/// Saves the grid settings to the given registry
		/// </summary>
		public void SaveSettings(Registry reg)
		{
			using (var grid = new Registry(reg, "Grid"))
			{
				grid.Set("Show", mShow);
				grid.Set("Enabled", mEnabled);
				grid.Set("Width", mGridSize.Width);
				grid.Set("Height", mGridSize.Height);
			}
		}

		/// <summary>
		/// Loads the grid settings from the given registry
		/// </summary>
		public void LoadSettings(Registry reg)
		{
			using (var grid = new Registry(reg, "Grid"))
			{
				mShow = grid.GetBool("Show", mShow);
				mEnabled = grid.GetBool("Enabled", mEnabled);
				mGridSize.Width = grid.GetInt("Width", mGridSize.Width);
				mGridSize.Height = grid.GetInt("Height", mGridSize.Height);
			}
		}

		/// <summary>
		/// Each horizontal pass draws one row of dots using a dash pattern of a 1-pixel dash
		/// followed by a gap of Width-1, spacing dots one grid cell apart; rows and columns start
		/// one cell in from the rectangle's top-left corner.
		/// </summary>
		public void Draw(DrawContext g, Rectangle r)
		{
			int startY = r.Y + mGridSize.Height;

			// A zero width would give a dash pattern with a zero gap, and a zero height a row step
			// of zero, so nothing is drawn.
			if (mGridSize.Width == 0 || mGridSize.Height == 0) { return; }

			using (Pen pen = new Pen(Color.Gray, 1))
			{
				pen.DashPattern = new float[] { 1, mGridSize.Width - 1 };
				int startX = r.X + mGridSize.Width;

				for (int j = startY; j < r.Bottom; j += mGridSize.Height)
				{
					g.DrawLine(pen, startX, j, r.Right, j);
				}
			}
		}
	}
}
