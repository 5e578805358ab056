/*
 * Shows a page for picking an XML language from a single-selection grid whose first row is a
 * default entry and whose other rows come from the shared language manager. OnDialogInit builds
 * the columns and then calls LoadTable, which fills the rows, stores each language code in the
 * cell's Tag and bolds languages that have spell check or are "none". GetSyncName binds the grid
 * to the xml:lang property path. Clicking the hide checkbox rebuilds the rows and reselects the
 * earlier value. HideNone and the checkbox state are read only when LoadTable runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.LexiconKit;
using TELTATRO.XmlKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CommonDialogsKit
{
	public class CommonXmlLanguageDialogPage : Dialog
	{
		/// <summary>
		/// Read only inside LoadTable, so a change shows only after the next rebuild, at dialog
		/// init or on a click of the hide checkbox.
		/// </summary>
		public bool HideNone {get {return mHideNone;} set {mHideNone = value;}}
		
		/// <summary>
		/// Writes straight through to the label. InitLocalizedStrings also assigns mLabel.Text, so
		/// whichever runs later decides the text shown.
		/// </summary>
		public string MainLabel {get {return mLabel.Text;} set {mLabel.Text = value;}}

		public CommonXmlLanguageDialogPage ()
		{
			InitializeComponent();
			// Must follow InitializeComponent, since mHide is created there.
			SetControlProperty(mHide, "savevalue", true);
		}

		#region Protected
		public override void InitLocalizedStrings ()
		{
			base.InitLocalizedStrings();

			// Overwrites the designer texts for the checkbox, the title and the label with values
			// from LocalizedStrings.
			mHide.Text = LocalizedStrings.Get(18,"Hide languages with no spell check support");
			Text = LocalizedStrings.Get(16,"Language");
			mLabel.Text = LocalizedStrings.Get(36,"Languages with installed spell check dictionaries are displayed in bold");
		}

		protected override void OnDialogInit (EventArgs e)
		{
			base.OnDialogInit (e);

			mTable.MultiSelect = false;
			mTable.AllowUserToAddRows = false;
			mTable.AllowUserToDeleteRows = false;
			mTable.AllowUserToResizeRows = false;
			// A white background and white grid lines hide the cell borders, so the grid reads as
			// a plain list.
			mTable.BackgroundColor = Color.White;
			mTable.RowHeadersVisible = false;
			mTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			mTable.GridColor = Color.White;
			mTable.ColumnHeadersVisible = true;

			// The columns are created before LoadTable runs because LoadTable looks up cells by
			// the column name "Language". Without this column those lookups fail.
			DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
			nameColumn.Name = "Language";
			nameColumn.HeaderText = LocalizedStrings.Get(16,"Language");
			nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			nameColumn.ReadOnly = true;
			nameColumn.DefaultCellStyle = new DataGridViewCellStyle();
			mTable.Columns.Add(nameColumn);

			// A blank column set to Fill takes the width left over after the name column sizes to
			// its content.
			DataGridViewTextBoxColumn fillerColumn = new DataGridViewTextBoxColumn();
			fillerColumn.Name = "Filler";
			fillerColumn.HeaderText = "";
			fillerColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			fillerColumn.ReadOnly = true;
			mTable.Columns.Add(fillerColumn);

			SetControlProperty(mHide, "savevalue", true);
			LoadTable();
		}

		protected override void OnValidateInput (CancelEventArgs e)
		{
			base.OnValidateInput (e);
		}

		public override DialogPropertyPath GetSyncName (Control c)
		{
			// The grid syncs with the path prop / xml:lang. Every other control keeps the base
			// mapping.
			if(c == mTable) return new DialogPropertyPath(new object[] { "prop", "xml:lang" });

			return base.GetSyncName(c);
		}

		protected override bool OnControlClicked (Control c)
		{
			if(mHide == c) {
				// Rows.Clear in LoadTable drops the selection, so the selected value is read first
				// and handed back to SetControl after the rebuild. For this click the method
				// returns true without calling the base handler.
				string selectedCode = GetControlString(mTable);
				LoadTable();
				SetControl(mTable, selectedCode);
				return true;
			}
			return base.OnControlClicked (c);
		}

		protected override void OnSelectedIndexChanged (Control c)
		{
			base.OnSelectedIndexChanged (c);
		}

		protected override void OnUpdateUI (Control c)
		{
			base.OnUpdateUI (c);
		}

		protected override void OnValueChanged (Control c)
		{
			base.OnValueChanged (c);
		}
		#endregion

		#region Private
		private bool mHideNone;
		/// <summary>
		/// Created on first need in LoadTable and disposed together with the page.
		/// </summary>
		private Font mBoldFont;

		protected void LoadTable ()
		{
			// Raised here and lowered after ResumeLayout. The two steps must stay paired.
			++InSetControl;

			mTable.SuspendLayout();
			mTable.Rows.Clear();

			// After Clear, with user-added rows turned off, RowCount is 0. The default row
			// therefore sits at index 0 and the first listed language at index 1.
			int i = mTable.RowCount;
			mTable.Rows.Add();
			DataGridViewTextBoxCell nameCell = mTable.Rows[i].Cells["Language"] as DataGridViewTextBoxCell;
			nameCell.Value = SharedStrings.DefaultValue;
			// The tag "$default$" marks the default choice. Language rows carry their code in the
			// tag instead.
			nameCell.Tag = "$default$";

			XmlLanguageManager mgr = XmlLanguageManager.Shared;
			DictionaryController controller = DictionaryController.GetInstance();
			foreach(XmlLanguage language in mgr) {
				// A language has spell check with SSCE dictionaries or the controller's dictionary.
				Lexicon dictionary = controller.GetDictionary(language.Code);
				// Example: a language with no SSCE dictionaries and a null dictionary from the
				// controller has spellCheck false. It is listed only while the hide checkbox is
				// clear.
				bool spellCheck = language.SSCEDictionaries.Count > 0 || (dictionary != null && dictionary.HasSpellCheck);
				// The hide filter drops the languages without spell check. The "none" entry is kept
				// here whatever the checkbox says.
				if(!spellCheck && language.Code != "none" && mHide.Checked) continue;
				// HideNone drops the "none" row, which the checkbox filter never does.
				if(HideNone && language.Code == "none") continue;

				i = mTable.RowCount;
				mTable.Rows.Add();

				nameCell = mTable.Rows[i].Cells["Language"] as DataGridViewTextBoxCell;
				nameCell.Value = language.Language;
				nameCell.Tag = language.Code;

				// A row is bold if it has spell check or is "none".
				if(spellCheck || language.Code == "none") {
					nameCell.Style = new DataGridViewCellStyle();
					// The bold font is derived from the dialog's own Font, so its size follows the
					// page. One serves every bold row of every load and goes with the page.
					if(mBoldFont == null) mBoldFont = new Font(Font, FontStyle.Bold);
					nameCell.Style.Font = mBoldFont;
				}
			}

			// ResumeLayout(true) runs the deferred layout at once, after all rows are in.
			mTable.ResumeLayout(true);
			--InSetControl;
		}
		#endregion

		#region Designer generated code
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label mLabel;
		private System.Windows.Forms.DataGridView mTable;
		private System.Windows.Forms.CheckBox mHide;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// Releases the shared bold font that LoadTable may have created.
				if (mBoldFont != null) mBoldFont.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent ()
		{
			this.mLabel = new System.Windows.Forms.Label();
			this.mTable = new System.Windows.Forms.DataGridView();
			this.mHide = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.mTable)).BeginInit();
			this.SuspendLayout();
			// 
			// mLabel
			// 
			this.mLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
			this.mLabel.Location = new System.Drawing.Point(12, 9);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(443, 36);
			this.mLabel.TabIndex = 0;
			this.mLabel.Text = "Languages with installed spell check dictionaries are displayed in bold";
			// 
			// mTable
			// 
			this.mTable.AllowUserToAddRows = false;
			this.mTable.AllowUserToDeleteRows = false;
			// Anchored top, bottom and left, so the grid grows in height with the page but keeps
			// its width.
			this.mTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)));
			this.mTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.mTable.Location = new System.Drawing.Point(16, 71);
			this.mTable.Name = "mTable";
			this.mTable.ReadOnly = true;
			this.mTable.Size = new System.Drawing.Size(359, 172);
			this.mTable.TabIndex = 1;
			// 
			// mHide
			// 
			this.mHide.AutoSize = true;
			this.mHide.Location = new System.Drawing.Point(16, 48);
			this.mHide.Name = "mHide";
			this.mHide.Size = new System.Drawing.Size(232, 17);
			this.mHide.TabIndex = 2;
			this.mHide.Text = "Hide languages with no spell check support";
			this.mHide.UseVisualStyleBackColor = true;
			// 
			// CommonXmlLanguageDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(467, 266);
			this.Controls.Add(this.mHide);
			this.Controls.Add(this.mTable);
			this.Controls.Add(this.mLabel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(416, 224);
			this.Name = "CommonXmlLanguageDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Language";
			((System.ComponentModel.ISupportInitialize)(this.mTable)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
