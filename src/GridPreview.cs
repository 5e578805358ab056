/*
 * Hosts a Griddifier and paints it across the whole client area on every paint, while the control
 * docks to fill its parent. A grid object exists from construction on, and setting Grid replaces
 * the one that is drawn.
 */
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.AppKit;

namespace TELTATRO.CommonDialogsKit
{
	public class GridPreview : UserControl
	{
		public Griddifier Grid {get {return mGrid;} set {mGrid = value;}}

		/// <summary>
		/// Constructor
		/// </summary>
		public GridPreview ()
		{
			Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Protected

			protected override void OnPaint (PaintEventArgs e)
			{
				base.OnPaint(e);
				DrawContext context = new DrawContext(e);
				mGrid.Draw(context, ClientRectangle);
			}
		#endregion

		#region Private

			private Griddifier mGrid = new Griddifier();
		#endregion
	}
}
