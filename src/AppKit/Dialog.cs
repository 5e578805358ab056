using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Base of the kit's dialogs. On load it localizes its strings, lets the dialog build itself,
	/// sets each synced control from the Caller's properties and hooks the events of its controls,
	/// which reach the virtual On... methods. OK validates the input, then accepts it: the synced
	/// controls are written back to the Caller and the "savevalue" boxes are saved.
	/// </summary>
	public class Dialog : Form
	{
		/// <summary>
		/// Whoever opened the dialog: it receives the dialog's commands when it is an IResponder
		/// and holds the synced values when it is an IPropertyHolder.
		/// </summary>
		public object Caller { get { return mCaller; } set { mCaller = value; } }
		public bool PreviewMode { get { return mPreviewMode; } set { mPreviewMode = value; } }
		public string HelpSystemCSHID { get { return mHelpSystemCSHID; } set { mHelpSystemCSHID = value; } }

		/// <summary>
		/// While above 0, no control event is passed on.
		/// </summary>
		protected int InSetControl;

		public virtual void InitLocalizedStrings() { }

		/// <summary>
		/// Builds the dialog's content; the base restores the "savevalue" boxes.
		/// </summary>
		protected virtual void OnDialogInit(EventArgs e)
		{
			if (mSavedBoxes.Count == 0) { return; }

			using (Registry reg = OpenSettings())
			{
				foreach (CheckBox box in mSavedBoxes)
				{
					box.Checked = reg.GetBool(box.Name, box.Checked);
				}
			}
		}

		protected virtual void OnValidateInput(CancelEventArgs e) { }

		/// <summary>
		/// Writes each synced control's value to the Caller and saves the "savevalue" boxes.
		/// </summary>
		protected virtual void OnAcceptInput(EventArgs e)
		{
			SyncControls(true);
			if (mSavedBoxes.Count == 0) { return; }

			using (Registry reg = OpenSettings())
			{
				foreach (CheckBox box in mSavedBoxes)
				{
					reg.Set(box.Name, box.Checked);
				}
			}
		}

		/// <summary>
		/// The path of the Caller's property that control c shows, or null.
		/// </summary>
		public virtual DialogPropertyPath GetSyncName(Control c) { return null; }

		/// <summary>
		/// Returns true when the click was taken, so that an OK button then does not accept.
		/// </summary>
		protected virtual bool OnControlClicked(Control c) { return false; }
		protected virtual void OnSelectedIndexChanged(Control c) { }
		protected virtual void OnUpdateUI(Control c) { }
		protected virtual void OnValueChanged(Control c) { }

		/// <summary>
		/// "savevalue" = true keeps a CheckBox's value between openings.
		/// </summary>
		protected void SetControlProperty(Control c, string name, object value)
		{
			CheckBox box = c as CheckBox;
			if (name == "savevalue" && box != null)
			{
				mSavedBoxes.Remove(box);
				if ((bool)value)
				{
					mSavedBoxes.Add(box);
				}
			}
		}

		/// <summary>
		/// For a DataGridView, the first cell's Tag of the selected row.
		/// </summary>
		protected string GetControlString(Control c)
		{
			DataGridView grid = c as DataGridView;
			if (grid == null) { return c.Text; }

			return grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Cells[0].Tag as string : null;
		}

		/// <summary>
		/// For a DataGridView, selects the row whose first cell's Tag equals value.
		/// </summary>
		protected void SetControl(Control c, string value)
		{
			DataGridView grid = c as DataGridView;
			if (grid == null)
			{
				c.Text = value;
				return;
			}

			++InSetControl;
			grid.ClearSelection();
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (Equals(row.Cells[0].Tag, value))
				{
					grid.CurrentCell = row.Cells[0];
					row.Selected = true;
					break;
				}
			}
			--InSetControl;
		}

		protected void ClearList(DataGridView grid)
		{
			++InSetControl;
			grid.Rows.Clear();
			--InSetControl;
		}

		/// <summary>
		/// Puts left and right side by side in a splitter that takes the place of both, the
		/// splitter where the gap between them was.
		/// </summary>
		protected CustomSplitContainer WrapInVerticalSplitter(Control left, Control right)
		{
			Control parent = left.Parent;
			CustomSplitContainer splitter = new CustomSplitContainer();
			splitter.Bounds = Rectangle.Union(left.Bounds, right.Bounds);
			splitter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			splitter.SplitterWidth = Math.Max(1, right.Left - left.Right);
			splitter.SplitterDistance = left.Width;
			parent.Controls.Add(splitter);
			parent.Controls.SetChildIndex(splitter, parent.Controls.GetChildIndex(left));

			splitter.Panel1.Controls.Add(left);
			splitter.Panel2.Controls.Add(right);
			left.Dock = DockStyle.Fill;
			right.Dock = DockStyle.Fill;
			return splitter;
		}

		protected void SetToolTip(Control c, string text) { mToolTip.SetToolTip(c, text); }

		protected override void OnLoad(EventArgs e)
		{
			InitLocalizedStrings();
			OnDialogInit(e);
			SyncControls(false);

			foreach (Control c in AllControls(this))
			{
				if (c is Button || c is CheckBox)
				{
					c.Click += ControlClicked;
				}
				if (c is CheckBox)
				{
					((CheckBox)c).CheckedChanged += ControlValueChanged;
				}
				if (c is DataGridView)
				{
					((DataGridView)c).SelectionChanged += ControlSelectionChanged;
				}
			}

			OnUpdateUI(null);
			base.OnLoad(e);
		}

		#region Private

		private object mCaller;
		private bool mPreviewMode;
		private string mHelpSystemCSHID;
		private List<CheckBox> mSavedBoxes = new List<CheckBox>();
		private ToolTip mToolTip = new ToolTip();

		private Registry OpenSettings() { return new Registry(@"Software\TELTATRO\Dialogs\" + Name); }

		private static IEnumerable<Control> AllControls(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in AllControls(c))
				{
					yield return child;
				}
			}
		}

		/// <summary>
		/// Writes each synced control's value to the Caller, or sets it from the Caller.
		/// </summary>
		private void SyncControls(bool toCaller)
		{
			IPropertyHolder holder = mCaller as IPropertyHolder;
			if (holder == null) { return; }

			foreach (Control c in AllControls(this))
			{
				DialogPropertyPath path = GetSyncName(c);
				if (path == null) { continue; }

				if (toCaller)
				{
					holder.SetProperty(path, GetControlString(c));
				}
				else
				{
					SetControl(c, holder.GetProperty(path));
				}
			}
		}

		private void ControlClicked(object sender, EventArgs e)
		{
			if (InSetControl > 0) { return; }

			Control c = (Control)sender;
			Button button = c as Button;
			if (!OnControlClicked(c) && button != null && button.DialogResult == DialogResult.OK)
			{
				CancelEventArgs validate = new CancelEventArgs();
				OnValidateInput(validate);
				if (validate.Cancel)
				{
					DialogResult = DialogResult.None;
				}
				else
				{
					OnAcceptInput(EventArgs.Empty);
				}
			}
			OnUpdateUI(c);
		}

		private void ControlSelectionChanged(object sender, EventArgs e)
		{
			if (InSetControl > 0) { return; }

			OnSelectedIndexChanged((Control)sender);
			OnUpdateUI((Control)sender);
		}

		private void ControlValueChanged(object sender, EventArgs e)
		{
			if (InSetControl > 0) { return; }

			OnValueChanged((Control)sender);
			OnUpdateUI((Control)sender);
		}
		#endregion
	}
}
