using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A DataGridView whose selected rows can be moved up and down. The other properties are the
	/// settings that the dialogs' designer code gives it.
	/// </summary>
	public class CustomDataGridView : DataGridView
	{
		public bool AutoCommitCheckBoxes { get; set; }
		public bool AutoPatchHeaderCellsWithNonBreakingSpaces { get; set; }
		public bool AutoSaveSettings { get; set; }
		public bool AutoSelectOnRightClick { get; set; }
		public Color BorderColor { get; set; }
		public bool DisplayRowIndeces { get; set; }
		public object FindAndReplaceStartSelection { get; set; }
		public bool HandleClipboardCommands { get; set; }
		public int InLoadValue { get; set; }
		public int KeySearchColumnIndex { get; set; }
		public string Language { get; set; }
		public string ListValueColumn { get; set; }
		public bool RemoveRowsOnDelete { get; set; }
		public bool RemoveSelectedRowsOnDelete { get; set; }
		public StringFormat RowIndexFormat { get; set; }
		public int RowIndexFormatRightMargin { get; set; }
		public bool SaveColumnOrder { get; set; }
		public bool SaveUniqueColumnOrder { get; set; }
		public bool ShowColumnHeaderContextMenu { get; set; }
		public bool SupportsFind { get; set; }
		public bool SupportsReplace { get; set; }
		public bool SyncXml { get; set; }
		public string SyncXmlChild { get; set; }
		public bool SyncXmlFromChildValues { get; set; }
		public string SyncXmlRoot { get; set; }
		public bool UpdateSelectedCheckBoxesInBulk { get; set; }
		public bool WithinInit { get; set; }

		/// <summary>
		/// Moves each selected row up one place; a row already at the top stays.
		/// </summary>
		public void MoveSelectedUp() { MoveSelected(-1); }

		/// <summary>
		/// Moves each selected row down one place; a row already at the bottom stays.
		/// </summary>
		public void MoveSelectedDown() { MoveSelected(1); }

		#region Private

		private void MoveSelected(int step)
		{
			// The row nearest the edge it moves towards goes first. A row at the edge stays, and so
			// does a selected row right behind one that stays.
			List<DataGridViewRow> rows = new List<DataGridViewRow>();
			foreach (DataGridViewRow row in SelectedRows)
			{
				rows.Add(row);
			}
			rows.Sort((a, b) => (b.Index - a.Index) * step);

			int edge = step < 0 ? 0 : Rows.Count - 1;
			foreach (DataGridViewRow row in rows)
			{
				int index = row.Index;
				if (index == edge)
				{
					edge -= step;
					continue;
				}
				Rows.Remove(row);
				Rows.Insert(index + step, row);
			}

			ClearSelection();
			foreach (DataGridViewRow row in rows)
			{
				row.Selected = true;
			}
		}
		#endregion
	}
}
