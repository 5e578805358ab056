using System;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using Xunit;

// The tests open windows on one display, one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELTATRO.CommonDialogsKit.Tests
{
	static class TestSupport
	{
		/// <summary>
		/// A white bitmap of the given size with what draw drew on it.
		/// </summary>
		public static Bitmap Paint(int width, int height, Action<DrawContext> draw)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				draw(new DrawContext(new PaintEventArgs(g, new Rectangle(0, 0, width, height))));
			}
			return bitmap;
		}

		public static bool IsWhite(Color c) { return c.R == 255 && c.G == 255 && c.B == 255; }

		/// <summary>
		/// Runs use on a settings key of its own, which is deleted afterwards.
		/// </summary>
		public static void WithSettings(Action<Func<Registry>> use)
		{
			string path = @"Software\TELTATRO\Tests\" + Guid.NewGuid();
			try
			{
				use(() => new Registry(path));
			}
			finally
			{
				Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(path, false);
			}
		}
	}
}
