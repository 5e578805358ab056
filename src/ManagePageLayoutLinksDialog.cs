/*
 * A dialog for editing a list of links to page layouts. The left grid shows the links in LinkList,
 * and the right grid shows the page layouts that PageLayoutProvider collects, leaving out the one
 * equal to SourceUrl. Each real row keeps its Url in the Tag of its first cell, and button state
 * and every action read the Url from there. Add, Remove and double-click change the assigned
 * UrlList object itself and then rebuild the left grid from it. PageLayoutProvider must be set
 * before the dialog initialises unless PreviewMode is on, because initialisation asks it for
 * layouts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CommonInterfacesKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CommonDialogsKit
{
	public class ManagePageLayoutLinksDialog : Dialog
	{
		public ManagePageLayoutLinksDialog() : base()
		{
			InitializeComponent();
			
			HelpSystemCSHID = "PageLayout_Links_Dialog";
		}
		
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			
			mOpen.Text = LocalizedStrings.Get(14, "Open File");
			Text = LocalizedStrings.Get(15, "Stylesheet Links");
			mCancel.Text = SharedStrings.DialogCancel;
			mOK.Text = SharedStrings.DialogOK;
			mAddNew.Text = LocalizedStrings.Get(13, "Add...");
			mPageLayoutsTable.Text = "dataGridView1";
			mCurrent.Text = "dataGridView1";
		}
		
		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit(e);

			mCurrent.BackgroundColor = Color.White;
			mCurrent.GridColor = Color.White;
			mPageLayoutsTable.BackgroundColor = Color.White;
			mPageLayoutsTable.GridColor = Color.White;

			// The left panel holds the current-links grid and the <<< and >>> buttons, and it is
			// placed beside the page-layouts grid in a splitter.
			mSplitter = this.WrapInVerticalSplitter(mLeftPanel, mPageLayoutsTable);
			
			// Setup configuration.
			mCurrent.AllowUserToAddRows = false; 
			mCurrent.AllowUserToDeleteRows = false;
			mCurrent.AllowUserToOrderColumns = false;
			mCurrent.AllowUserToResizeColumns = true;
			mCurrent.AllowUserToResizeRows = false;
			mCurrent.MultiSelect = true;
			mCurrent.RowHeadersVisible = false;
			mCurrent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			
			// Create columns.
			{
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.Name = "Links";
				col.HeaderText = LocalizedStrings.Get(1, "Current Links");
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				col.Resizable = DataGridViewTriState.False;
				col.ReadOnly = true;
				mCurrent.Columns.Add(col);
			}
			{
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.Name = "Path";
				col.HeaderText = LocalizedStrings.Get(2, "Path");
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				col.Resizable = DataGridViewTriState.True;
				col.ReadOnly = true;
				mCurrent.Columns.Add(col);
			}
			{
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.Name = "Filler";
				col.HeaderText = "";
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				col.Resizable = DataGridViewTriState.False;
				col.ReadOnly = true;
				mCurrent.Columns.Add(col);
			}

			// Setup configuration.
			mPageLayoutsTable.AllowUserToAddRows = false; 
			mPageLayoutsTable.AllowUserToDeleteRows = false;
			mPageLayoutsTable.AllowUserToOrderColumns = false;
			mPageLayoutsTable.AllowUserToResizeColumns = true;
			mPageLayoutsTable.AllowUserToResizeRows = false;
			mPageLayoutsTable.MultiSelect = true;
			mPageLayoutsTable.RowHeadersVisible = false;
			mPageLayoutsTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			
			// A double-click goes through OnControlClicked rather than AddLinks directly, so the
			// PreviewMode check still applies. Double-clicking the placeholder row adds nothing,
			// because its Tag is null.
			mPageLayoutsTable.DoubleClick += delegate(object c, EventArgs o) {
				OnControlClicked(mAdd);
			};
			
			// Create columns.
			{
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.Name = "Files";
				col.HeaderText = LocalizedStrings.Get(21, "Page Layouts in the Project");
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				col.Resizable = DataGridViewTriState.True;
				col.ReadOnly = true;
				mPageLayoutsTable.Columns.Add(col);
			}
			{
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.Name = "Path";
				col.HeaderText = LocalizedStrings.Get(2, "Path");
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				col.Resizable = DataGridViewTriState.True;
				col.ReadOnly = true;
				mPageLayoutsTable.Columns.Add(col);
			}
			{
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.Name = "Filler";
				col.HeaderText = "";
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				col.Resizable = DataGridViewTriState.False;
				col.ReadOnly = true;
				mPageLayoutsTable.Columns.Add(col);
			}
			
			// Both loads must run after the columns are added, because Rows.Add fills cells by
			// column position. Each row gets two values, so the Filler column stays empty.
			LoadCurrent();
			LoadPageLayouts();
		}

		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI(c);

			// Only the first selected row is checked. A null Tag marks the "(there are no page
			// layouts)" placeholder, so selecting only that row keeps Add disabled.
			mAdd.Enabled = mPageLayoutsTable.SelectedRows.Count > 0 && mPageLayoutsTable.SelectedRows[0].Cells[0].Tag != null;
			mRemove.Enabled = mCurrent.SelectedRows.Count > 0 && mCurrent.SelectedRows[0].Cells[0].Tag != null;
			mOpen.Enabled = mCurrent.SelectedRows.Count > 0 && mCurrent.SelectedRows[0].Cells[0].Tag != null;
		}
		
		protected override void OnSelectedIndexChanged(Control c)
		{
			// Selection changes in the page-layouts grid return early and are not passed to the
			// base handler.
			if(c == mPageLayoutsTable)
				return;
			
			base.OnSelectedIndexChanged(c);
		}
		
		protected override bool OnControlClicked(Control c)
		{
			// In PreviewMode none of the four buttons acts here, and every click falls through to
			// the base class.
			if(!PreviewMode)
			{
				if(c == mAdd)
				{
					AddLinks();
					return true;
				}
				else if(c == mRemove)
				{
					RemoveLinks();
					return true;
				}
				else if(c == mAddNew)
				{
					AddNewPageLayout();
					return true;
				}
				else if(c == mOpen)
				{
					OpenFile();
					return true;
				}
			}
			
			return base.OnControlClicked(c);
		}
		
		protected void LoadCurrent()
		{
			ClearList(mCurrent);
			
			// Rows stay in the same order as mLinkList. For example, links [A, B] become row 0 and
			// row 1, each tagged with its Url so that Remove and Open can find it again.
			foreach(Url url in mLinkList)
			{
				mCurrent.Rows.Add(new object[] { url.Name, url.ToFolder().ToString() });
				
				mCurrent.Rows[mCurrent.Rows.Count - 1].Cells[0].Tag = url;
			}
		}
		
		protected void LoadPageLayouts()
		{
			UrlList pageLayouts = new UrlList();
			
			// In PreviewMode the provider is never called, so the grid shows only the placeholder
			// row.
			if(!PreviewMode)
				mProvider.CollectPageLayouts(pageLayouts);
			
			mPageLayoutsTable.Rows.Clear();
			
			foreach(Url url in pageLayouts)
			{
				// The page whose links are being edited is not offered as a link target.
				if(url.Equals(SourceUrl))
					continue;
				
				mPageLayoutsTable.Rows.Add(new object[] { url.Name, url.ToFolder().ToFileSystemPath() });
					
				mPageLayoutsTable.Rows[mPageLayoutsTable.Rows.Count - 1].Cells[0].Tag = url;
			}
			
			// The placeholder row has no Tag, which is how OnUpdateUI and AddLinks tell it apart
			// from real layouts.
			if(mPageLayoutsTable.Rows.Count == 0)
				mPageLayoutsTable.Rows.Add(new object[] { LocalizedStrings.Get(23, "(there are no page layouts)"), null });
		}

		protected void AddLinks()
		{
			foreach(DataGridViewRow sourceRow in mPageLayoutsTable.SelectedRows)
			{
				Url url = sourceRow.Cells[0].Tag as Url;
				
				// AddUnique keeps the list free of duplicates, so adding a layout that is already
				// linked leaves the list as it was.
				if(url != null)
					mLinkList.AddUnique(url);
			}
			
			LoadCurrent();
			// Rebuilding the left grid clears its selection, so the buttons are re-evaluated
			// straight away.
			OnUpdateUI(mCurrent);
		}
		
		protected void RemoveLinks()
		{
			foreach(DataGridViewRow targetRow in mCurrent.SelectedRows)
			{
				Url url = targetRow.Cells[0].Tag as Url;
				
				if(url != null)
					mLinkList.RemoveEqual(url);
			}
			
			LoadCurrent();
			OnUpdateUI(mCurrent);
		}
		
		protected void AddNewPageLayout()
		{
			// A non-null result only refreshes the right grid. The new layout is not linked until
			// the user adds it.
			object newPageLayoutUrl = mProvider.RunAddPageLayoutDialog(this);
			
			if(newPageLayoutUrl != null)
			{
				LoadPageLayouts();
				OnUpdateUI(mCurrent);
			}
		}
		
		protected void OpenFile()
		{
			// One open command is sent for each selected link. For example, three selected rows
			// produce three separate TryInvoke calls.
			foreach(DataGridViewRow sourceRow in mCurrent.SelectedRows)
			{
				Url url = sourceRow.Cells[0].Tag as Url;
				
				if(url != null)
				{
					FileOpenThisFileCommand openCommand = new FileOpenThisFileCommand(url);
					
					CommandRouter.TryInvoke(Caller as IResponder, this, openCommand);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the splitter set up in OnDialogInit later rearranges mLeftPanel and
		/// mPageLayoutsTable.
		/// </summary>
		private void InitializeComponent()
		{
			System.Drawing.StringFormat currentRowIndexFormat = new System.Drawing.StringFormat();
			System.Drawing.StringFormat pageLayoutsRowIndexFormat = new System.Drawing.StringFormat();
			this.mCancel = new System.Windows.Forms.Button();
			this.mOK = new System.Windows.Forms.Button();
			this.mCurrent = new TELTATRO.AppKit.CustomDataGridView();
			this.mAdd = new System.Windows.Forms.Button();
			this.mRemove = new System.Windows.Forms.Button();
			this.mLeftPanel = new System.Windows.Forms.Panel();
			this.mPageLayoutsTable = new TELTATRO.AppKit.CustomDataGridView();
			this.mAddNew = new System.Windows.Forms.Button();
			this.mOpen = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.mCurrent)).BeginInit();
			this.mLeftPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPageLayoutsTable)).BeginInit();
			this.SuspendLayout();
			// 
			// mCancel
			// 
			this.mCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancel.Location = new System.Drawing.Point(492, 262);
			this.mCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mCancel.Name = "mCancel";
			this.mCancel.Size = new System.Drawing.Size(79, 23);
			this.mCancel.TabIndex = 5;
			this.mCancel.Text = "Cancel";
			// 
			// mOK
			// 
			this.mOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOK.Location = new System.Drawing.Point(407, 262);
			this.mOK.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mOK.Name = "mOK";
			this.mOK.Size = new System.Drawing.Size(79, 23);
			this.mOK.TabIndex = 4;
			this.mOK.Text = "OK";
			// 
			// mCurrent
			// 
			this.mCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mCurrent.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
			this.mCurrent.AutoSelectOnRightClick = true;
			this.mCurrent.BackgroundColor = System.Drawing.Color.White;
			this.mCurrent.BorderColor = System.Drawing.Color.DarkGray;
			this.mCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mCurrent.DisplayRowIndeces = false;
			this.mCurrent.HandleClipboardCommands = true;
			this.mCurrent.ListValueColumn = null;
			this.mCurrent.Location = new System.Drawing.Point(0, 0);
			this.mCurrent.Name = "mCurrent";
			this.mCurrent.RemoveRowsOnDelete = false;
			this.mCurrent.RemoveSelectedRowsOnDelete = false;
			currentRowIndexFormat.Alignment = System.Drawing.StringAlignment.Far;
			currentRowIndexFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			currentRowIndexFormat.LineAlignment = System.Drawing.StringAlignment.Center;
			currentRowIndexFormat.Trimming = System.Drawing.StringTrimming.Character;
			this.mCurrent.RowIndexFormat = currentRowIndexFormat;
			this.mCurrent.RowIndexFormatRightMargin = 5;
			this.mCurrent.Size = new System.Drawing.Size(250, 244);
			this.mCurrent.SupportsFind = false;
			this.mCurrent.SupportsReplace = false;
			this.mCurrent.SyncXml = false;
			this.mCurrent.SyncXmlChild = "Node";
			this.mCurrent.SyncXmlFromChildValues = false;
			this.mCurrent.SyncXmlRoot = "Root";
			this.mCurrent.TabIndex = 0;
			this.mCurrent.Text = "";
			this.mCurrent.WithinInit = false;
			// 
			// mAdd
			// 
			this.mAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mAdd.Location = new System.Drawing.Point(256, 100);
			this.mAdd.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mAdd.Name = "mAdd";
			this.mAdd.Size = new System.Drawing.Size(31, 23);
			this.mAdd.TabIndex = 1;
			this.mAdd.Text = "<<<";
			// 
			// mRemove
			// 
			this.mRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mRemove.Location = new System.Drawing.Point(257, 127);
			this.mRemove.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mRemove.Name = "mRemove";
			this.mRemove.Size = new System.Drawing.Size(31, 23);
			this.mRemove.TabIndex = 2;
			this.mRemove.Text = ">>>";
			// 
			// mLeftPanel
			// 
			this.mLeftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
			this.mLeftPanel.Controls.Add(this.mAdd);
			this.mLeftPanel.Controls.Add(this.mRemove);
			this.mLeftPanel.Controls.Add(this.mCurrent);
			this.mLeftPanel.Location = new System.Drawing.Point(12, 12);
			this.mLeftPanel.Name = "mLeftPanel";
			this.mLeftPanel.Size = new System.Drawing.Size(290, 244);
			this.mLeftPanel.TabIndex = 0;
			// 
			// mPageLayoutsTable
			// 
			this.mPageLayoutsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mPageLayoutsTable.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
			this.mPageLayoutsTable.AutoSelectOnRightClick = true;
			this.mPageLayoutsTable.BackgroundColor = System.Drawing.Color.White;
			this.mPageLayoutsTable.BorderColor = System.Drawing.Color.DarkGray;
			this.mPageLayoutsTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mPageLayoutsTable.DisplayRowIndeces = false;
			this.mPageLayoutsTable.HandleClipboardCommands = true;
			this.mPageLayoutsTable.ListValueColumn = null;
			this.mPageLayoutsTable.Location = new System.Drawing.Point(306, 12);
			this.mPageLayoutsTable.Name = "mPageLayoutsTable";
			this.mPageLayoutsTable.RemoveRowsOnDelete = false;
			this.mPageLayoutsTable.RemoveSelectedRowsOnDelete = false;
			pageLayoutsRowIndexFormat.Alignment = System.Drawing.StringAlignment.Far;
			pageLayoutsRowIndexFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			pageLayoutsRowIndexFormat.LineAlignment = System.Drawing.StringAlignment.Center;
			pageLayoutsRowIndexFormat.Trimming = System.Drawing.StringTrimming.Character;
			this.mPageLayoutsTable.RowIndexFormat = pageLayoutsRowIndexFormat;
			this.mPageLayoutsTable.RowIndexFormatRightMargin = 5;
			this.mPageLayoutsTable.Size = new System.Drawing.Size(265, 244);
			this.mPageLayoutsTable.SupportsFind = false;
			this.mPageLayoutsTable.SupportsReplace = false;
			this.mPageLayoutsTable.SyncXml = false;
			this.mPageLayoutsTable.SyncXmlChild = "Node";
			this.mPageLayoutsTable.SyncXmlFromChildValues = false;
			this.mPageLayoutsTable.SyncXmlRoot = "Root";
			this.mPageLayoutsTable.TabIndex = 1;
			this.mPageLayoutsTable.Text = "";
			this.mPageLayoutsTable.WithinInit = false;
			// 
			// mAddNew
			// 
			this.mAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mAddNew.Location = new System.Drawing.Point(308, 262);
			this.mAddNew.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mAddNew.Name = "mAddNew";
			this.mAddNew.Size = new System.Drawing.Size(79, 23);
			this.mAddNew.TabIndex = 3;
			this.mAddNew.Text = "Add...";
			// 
			// mOpen
			// 
			this.mOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mOpen.Location = new System.Drawing.Point(12, 262);
			this.mOpen.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mOpen.Name = "mOpen";
			this.mOpen.Size = new System.Drawing.Size(104, 23);
			this.mOpen.TabIndex = 2;
			this.mOpen.Text = "Open File";
			// 
			// ManagePageLayoutLinksDialog
			// 
			this.AcceptButton = this.mOK;
			this.CancelButton = this.mCancel;
			this.ClientSize = new System.Drawing.Size(583, 295);
			this.Controls.Add(this.mOpen);
			this.Controls.Add(this.mAddNew);
			this.Controls.Add(this.mPageLayoutsTable);
			this.Controls.Add(this.mLeftPanel);
			this.Controls.Add(this.mOK);
			this.Controls.Add(this.mCancel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(426, 331);
			this.Name = "ManagePageLayoutLinksDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Stylesheet Links";
			((System.ComponentModel.ISupportInitialize)(this.mCurrent)).EndInit();
			this.mLeftPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mPageLayoutsTable)).EndInit();
			this.ResumeLayout(false);

		}

		private CustomSplitContainer mSplitter;
		private IPageLayoutProvider mProvider;
		/// <summary>
		/// Compared with each collected layout in LoadPageLayouts so that the matching one is left
		/// out of the right grid.
		/// </summary>
		private IUrl mSourceUrl;

		public IPageLayoutProvider PageLayoutProvider
		{
			get
			{
				return this.mProvider;
			}
			set
			{
				this.mProvider = value;
			}
		}
		public IUrl SourceUrl
		{
			get
			{
				return this.mSourceUrl;
			}
			set
			{
				this.mSourceUrl = value;
			}
		}
		/// <summary>
		/// Setting this replaces the list shown in the left grid, and the dialog's edits are made
		/// directly in that object, so the caller reads the result from the same list.
		/// </summary>
		public UrlList LinkList
		{
			get
			{
				return this.mLinkList;
			}
			set
			{
				this.mLinkList = value;
			}
		}

		private IContainer components;
		private Button mCancel;
		private Button mOK;
		private CustomDataGridView mCurrent;
		private Button mAdd;
		private Button mRemove;
		private Panel mLeftPanel;
		private CustomDataGridView mPageLayoutsTable;
		private Button mAddNew;
		private UrlList mLinkList = new UrlList();
		private Button mOpen;
	}
}
