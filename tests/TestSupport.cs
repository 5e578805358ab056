using System;
using System.Drawing;
using System.Reflection;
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

		/// <summary>
		/// Shows the dialog as a user sees it, then returns it.
		/// </summary>
		public static T Open<T>(T dialog) where T : Form
		{
			dialog.Show();
			Application.DoEvents();
			return dialog;
		}

		public static T Find<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true)[0]; }

		/// <summary>
		/// Raises a control's event as the user's click or double-click does.
		/// </summary>
		public static void Raise(Control c, string handler)
		{
			c.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(c, new object[] { EventArgs.Empty });
		}

		public static void Select(DataGridView grid, params int[] rows)
		{
			grid.ClearSelection();
			foreach (int row in rows)
			{
				grid.Rows[row].Selected = true;
			}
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
