/*
 * Dialog for editing an ordered list of stylesheet links. The left grid lists stylesheets the
 * provider reports that are not yet linked, and the right grid shows mLinkList in link order. Each
 * data row keeps its Url in the Tag of its first cell, and every button handler reads that Tag,
 * edits mLinkList or mAll, rebuilds the grids from those lists and then refreshes button states
 * through OnUpdateUI. StylesheetProvider, SourceUrl and LinkList must be set before OnDialogInit
 * runs, because that is when both grids are filled and mAll is built. On accept, the links are
 * written, joined by semicolons, into Holder's prop/primaryStylesheet property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.CoreKit;
using TELTATRO.AppKit;
using TELTATRO.LexiconKit;
using TELTATRO.CommonInterfacesKit;


namespace TELTATRO.CommonDialogsKit
{
	public class ManageStylesheetLinksDialog : Dialog
	{
		private CustomSplitContainer mSplitter;
		/// <summary>
		/// Links in the order they are written out; the add, remove and move handlers edit it in
		/// place, and the LinkList setter replaces it.
		/// </summary>
		private UrlList mLinkList = new UrlList();
		/// <summary>
		/// Stylesheets offered for linking; built on the first LoadStylesheets call and then kept
		/// in step by the handlers, so a Url moves between this list and mLinkList instead of
		/// sitting in both.
		/// </summary>
		private UrlList mAll;
		private IStylesheetProvider mProvider;
		/// <summary>
		/// Url never shown in the available grid, even when the provider reports it.
		/// </summary>
		private IUrl mSourceUrl;
		/// <summary>
		/// Root that displayed paths are made relative to; taken from the constructor.
		/// </summary>
		private IUrl mRelativeRoot;
		private System.ComponentModel.IContainer components;
		public IStylesheetProvider StylesheetProvider
		{
			get
			{
				return mProvider;
			}
			set
			{
				mProvider = value;
			}
		}
		public IUrl SourceUrl
		{
			get
			{
				return mSourceUrl;
			}
			set
			{
				mSourceUrl = value;
			}
		}
		public UrlList LinkList
		{
			get
			{
				return mLinkList;
			}
			set
			{
				mLinkList = value;
			}
		}
		/// <summary>
		/// Receives the joined link list on accept; when it is null, accepting stores nothing.
		/// </summary>
		public IPropertyHolder Holder
		{
			get;
			set;
		}
		/// <summary>
		/// Stores projectRoot for path display and attaches tooltips; the grids stay empty until
		/// OnDialogInit.
		/// </summary>
		public ManageStylesheetLinksDialog(IUrl projectRoot)
		{
			InitializeComponent();
			this.mRelativeRoot = projectRoot;
			base.HelpSystemCSHID = "Stylesheet_Links_Dialog";
			this.SetToolTip(this.mRemove, LocalizedStrings.Get(42, "Remove selected stylesheet from current links"));
			this.SetToolTip(this.mAdd, LocalizedStrings.Get(43, "Add selected stylesheet to current links"));
			this.SetToolTip(this.mUp, LocalizedStrings.Get(44, "Move selected stylesheet up in current stylesheet link order"));
			this.SetToolTip(this.mDown, LocalizedStrings.Get(45, "Move selected stylesheet down in current stylesheet link order"));
			this.SetToolTip(this.mAddNew, LocalizedStrings.Get(46, "Add new stylesheet to project"));
		}
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			this.mOpen.Text = LocalizedStrings.Get(14, "Open File");
			this.Text = LocalizedStrings.Get(15, "Stylesheet Links");
			this.mCancel.Text = SharedStrings.DialogCancel;
			this.mOK.Text = SharedStrings.DialogOK;
			this.mAddNew.Text = LocalizedStrings.Get(13, "Add...");
			this.mStylesheetsTable.Text = "dataGridView1";
			this.mCurrent.Text = "dataGridView1";
		}
		/// <summary>
		/// Styles both grids and adds their three columns before filling them, since adding a row
		/// from a value array needs the columns to exist already.
		/// </summary>
		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit(e);
			this.mCurrent.BackgroundColor = Color.White;
			this.mCurrent.GridColor = Color.White;
			this.mStylesheetsTable.BackgroundColor = Color.White;
			this.mStylesheetsTable.GridColor = Color.White;

			mUp.ImageList = ExternalImageManager.Shared.GetImageList(new Url("resources:Images/MoveUp.bmp"));
			mUp.ImageIndex = 0;
			mDown.ImageList = ExternalImageManager.Shared.GetImageList(new Url("resources:Images/MoveDown.bmp"));
			mDown.ImageIndex = 0;
			mAdd.ImageList = ExternalImageManager.Shared.GetImageList(new Url("resources:Images/MoveRight.bmp"));
			mAdd.ImageIndex = 0;
			mRemove.ImageList = ExternalImageManager.Shared.GetImageList(new Url("resources:Images/MoveLeft.bmp"));
			mRemove.ImageIndex = 0;

			mSplitter = WrapInVerticalSplitter(this.mLeftPanel, this.mCurrent);
			mCurrent.AllowUserToAddRows = false;
			mCurrent.AllowUserToDeleteRows = false;
			mCurrent.AllowUserToOrderColumns = false;
			mCurrent.AllowUserToResizeColumns = true;
			mCurrent.AllowUserToResizeRows = false;
			mCurrent.MultiSelect = true;
			mCurrent.RowHeadersVisible = false;
			mCurrent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			// Double-clicking a current link acts like the remove button and goes through
			// OnControlClicked, so the PreviewMode check still applies.
			mCurrent.DoubleClick += ((c, o) =>
			{
				this.OnControlClicked(this.mRemove);
			});
			var linksColumn = new DataGridViewTextBoxColumn();
			linksColumn.Name = "Links";
			linksColumn.HeaderText = LocalizedStrings.Get(1, "Current Links");
			linksColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			linksColumn.Resizable = DataGridViewTriState.False;
			linksColumn.ReadOnly = true;
			mCurrent.Columns.Add(linksColumn);
			var pathColumn = new DataGridViewTextBoxColumn();
			pathColumn.Name = "Path";
			pathColumn.HeaderText = LocalizedStrings.Get(2, "Path");
			pathColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			pathColumn.Resizable = DataGridViewTriState.True;
			pathColumn.ReadOnly = true;
			mCurrent.Columns.Add(pathColumn);
			// The filler column takes the remaining width, which lets the two content columns size
			// to their cells.
			var fillerColumn = new DataGridViewTextBoxColumn();
			fillerColumn.Name = "Filler";
			fillerColumn.HeaderText = "";
			fillerColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			fillerColumn.Resizable = DataGridViewTriState.False;
			fillerColumn.ReadOnly = true;
			mCurrent.Columns.Add(fillerColumn);
			
			mStylesheetsTable.AllowUserToAddRows = false;
			mStylesheetsTable.AllowUserToDeleteRows = false;
			mStylesheetsTable.AllowUserToOrderColumns = false;
			mStylesheetsTable.AllowUserToResizeColumns = true;
			mStylesheetsTable.AllowUserToResizeRows = false;
			mStylesheetsTable.MultiSelect = true;
			mStylesheetsTable.RowHeadersVisible = false;
			mStylesheetsTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Double-clicking an available stylesheet acts like the add button, through the same
			// PreviewMode check.
			mStylesheetsTable.DoubleClick += ((c, p) =>
			{
				this.OnControlClicked(this.mAdd);
			});
			var stylesheetsColumn = new DataGridViewTextBoxColumn();
			stylesheetsColumn.Name = "Stylesheets";
			stylesheetsColumn.HeaderText = LocalizedStrings.Get(3, "Stylesheets");
			stylesheetsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			stylesheetsColumn.Resizable = DataGridViewTriState.True;
			stylesheetsColumn.ReadOnly = true;
			mStylesheetsTable.Columns.Add(stylesheetsColumn);
			var stylesheetPathColumn = new DataGridViewTextBoxColumn();
			stylesheetPathColumn.Name = "Path";
			stylesheetPathColumn.HeaderText = LocalizedStrings.Get(2, "Path");
			stylesheetPathColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			stylesheetPathColumn.Resizable = DataGridViewTriState.True;
			stylesheetPathColumn.ReadOnly = true;
			mStylesheetsTable.Columns.Add(stylesheetPathColumn);
			var stylesheetFillerColumn = new DataGridViewTextBoxColumn();
			stylesheetFillerColumn.Name = "Filler";
			stylesheetFillerColumn.HeaderText = "";
			stylesheetFillerColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			stylesheetFillerColumn.Resizable = DataGridViewTriState.False;
			stylesheetFillerColumn.ReadOnly = true;
			mStylesheetsTable.Columns.Add(stylesheetFillerColumn);

			LoadCurrent();
			LoadStylesheets();
		}
		/// <summary>
		/// Add, Open and Remove need a selected row whose first cell carries a Url Tag, so the
		/// placeholder row leaves Add and Open disabled. Up needs the first selected row below the
		/// top, and Down needs the last selected row above the bottom: with 3 rows and row 2
		/// selected last, 2 &lt; 2 fails and Down is disabled.
		/// </summary>
		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI(c);
			mRemove.Enabled = mCurrent.SelectedRows.Count > 0 && mCurrent.SelectedRows[0].Cells[0].Tag != null;
			mAdd.Enabled = mStylesheetsTable.SelectedRows.Count > 0 && mStylesheetsTable.SelectedRows[0].Cells[0].Tag != null;
			mOpen.Enabled = mStylesheetsTable.SelectedRows.Count > 0 && mStylesheetsTable.SelectedRows[0].Cells[0].Tag != null;
			mUp.Enabled = mCurrent.SelectedRows.Count > 0 && mCurrent.SelectedRows[0].Cells[0].RowIndex > 0;
			mDown.Enabled = mCurrent.SelectedRows.Count > 0 && mCurrent.SelectedRows[mCurrent.SelectedRows.Count- 1].Cells[0].RowIndex < mCurrent.Rows.Count-1;
		}

		/// <summary>
		/// The stored value keeps the current order of mLinkList, with ';' between entries.
		/// </summary>
		protected override void OnAcceptInput(EventArgs e)
		{
			base.OnAcceptInput(e);
			if (this.Holder != null)
			{
				this.Holder.SetProperty(new PropertyPath("prop/primaryStylesheet"), LinkList.ToString(";"));
			}
		}

		/// <summary>
		/// Selection changes in the available grid skip the base handling; changes in other
		/// controls still reach it.
		/// </summary>
		protected override void OnSelectedIndexChanged(Control c)
		{
			if (c == this.mStylesheetsTable)
				return;

			base.OnSelectedIndexChanged(c);
		}

		/// <summary>
		/// In PreviewMode none of the six buttons is handled here and each click falls through to
		/// the base class; otherwise a matched button is handled and reported with true.
		/// </summary>
		protected override bool OnControlClicked(Control c)
		{
			if (!base.PreviewMode)
			{
				if (c == this.mRemove)
				{
					this.RemoveLinks();
					return true;
				}
				else
				if (c == this.mAdd)
				{
					this.AddLinks();
					return true;
				}
				else
				if (c == this.mUp)
				{
					this.MoveLinkUp();
					return true;
				}
				else
				if (c == this.mDown)
				{
					this.MoveLinkDown();
					return true;
				}
				else
				if (c == this.mAddNew)
				{
					this.AddNewStylesheet();
					return true;
				}
				else
				if (c == this.mOpen)
				{
					OpenFile();
					return true;
				}
				
			}
			return base.OnControlClicked(c);
		}
		/// <summary>
		/// Shifts each selected Url one place earlier in mLinkList and then moves the grid rows to
		/// match. With [A, B, C] and B selected, i is 1, so B is removed and reinserted at 0,
		/// giving [B, A, C]. A Url already at index 0 stays where it is.
		/// </summary>
		protected void MoveLinkUp()
		{
			foreach (DataGridViewRow row in mCurrent.SelectedRows)
			{
				var url = row.Cells[0].Tag as Url;
				if (url != null)
				{
					int i = mLinkList.IndexOf(url);
					if (i > 0)
					{
						mLinkList.RemoveAt(i);
						mLinkList.Insert(i - 1, url);
					}
				}
			}
			mCurrent.MoveSelectedUp();

			// Scrolls the first selected row into view; this indexes SelectedRows[0], so it needs
			// a selection, which OnUpdateUI requires before it enables the button.
			if (!mCurrent.SelectedRows[0].Displayed)
			{
				mCurrent.FirstDisplayedScrollingRowIndex = mCurrent.SelectedRows[0].Index;
			}
			this.OnUpdateUI(mCurrent);
		}
		/// <summary>
		/// Mirror of MoveLinkUp: each selected Url moves one place later, and a Url at the last
		/// index or not found (i is -1) is left alone.
		/// </summary>
		protected void MoveLinkDown()
		{
			foreach (DataGridViewRow row in mCurrent.SelectedRows)
			{
				var url = row.Cells[0].Tag as Url;
				if (url != null)
				{
					int i = mLinkList.IndexOf(url);
					if (i >= 0 && i < mLinkList.Count - 1)
					{
						mLinkList.RemoveAt(i);
						mLinkList.Insert(i + 1, url);
					}
				}
			}
			mCurrent.MoveSelectedDown();
			if (!mCurrent.SelectedRows[0].Displayed)
			{
				mCurrent.FirstDisplayedScrollingRowIndex = mCurrent.SelectedRows[0].Index;
			}
			this.OnUpdateUI(mCurrent);
		}
		/// <summary>
		/// Rebuilds the current grid from mLinkList. Each row shows the Url's Name and its folder
		/// as a file-system path relative to mRelativeRoot, and keeps the Url in its first cell's
		/// Tag.
		/// </summary>
		protected void LoadCurrent()
		{			
			ClearList(this.mCurrent);
			foreach (Url u in mLinkList)
			{
				mCurrent.Rows.Add(new object[] { u.Name, u.ToFolder().ToRelative(mRelativeRoot).ToFileSystemPath() });
				mCurrent.Rows[mCurrent.Rows.Count - 1].Cells[0].Tag = u;
			}
		}
		protected void LoadStylesheets()
		{
			// mAll is built only on the first call, from the provider (skipped in PreviewMode)
			// minus the Urls already linked. Later calls reuse it, so changes the handlers make to
			// it persist.
			if (mAll == null)
			{
				mAll = new UrlList();
				if (!PreviewMode)
				{
					mProvider.CollectNonTableStylesheets(mAll);
				}
				mAll.RemoveUrls(LinkList);
			}

			mStylesheetsTable.Rows.Clear();
			foreach (Url u in mAll)
			{
				// SourceUrl is filtered at display time only, so it can stay in mAll.
				if (!u.Equals(SourceUrl))
				{
					mStylesheetsTable.Rows.Add(new object[] { u.Name, u.ToFolder().ToRelative(mRelativeRoot).ToFileSystemPath() });
					mStylesheetsTable.Rows[mStylesheetsTable.Rows.Count - 1].Cells[0].Tag = u;
				}
			}
			// An empty list gets one placeholder row with no Tag, which keeps the add and open
			// buttons disabled.
			if (mStylesheetsTable.Rows.Count == 0)
			{
				mStylesheetsTable.Rows.Add(new object[] { LocalizedStrings.Get(5, "(there are no stylesheets)"), null });
			}
		}

		/// <summary>
		/// Moves each selected available Url into mLinkList through AddUnique and out of mAll, then
		/// rebuilds both grids and refreshes both button sets.
		/// </summary>
		protected void AddLinks()
		{
			foreach (DataGridViewRow row in mStylesheetsTable.SelectedRows)
			{
				var url = row.Cells[0].Tag as Url;
				if (url != null)
				{
					mLinkList.AddUnique(url);
					mAll.Remove(url);
				}
			}
			LoadCurrent();
			LoadStylesheets();
			OnUpdateUI(mCurrent);
			OnUpdateUI(mStylesheetsTable);
		}
		/// <summary>
		/// Reverse of AddLinks: each selected link leaves mLinkList through RemoveEqual and is
		/// added back to mAll, so LoadStylesheets shows it again.
		/// </summary>
		protected void RemoveLinks()
		{
			foreach (DataGridViewRow row in mCurrent.SelectedRows)
			{
				var url = row.Cells[0].Tag as Url;
				if(url != null)
				{
					mLinkList.RemoveEqual(url);
					mAll.Add(url);
				}
			}
			LoadCurrent();
			LoadStylesheets();
			OnUpdateUI(mCurrent);
			OnUpdateUI(mStylesheetsTable);
		}
		/// <summary>
		/// Asks the provider to create a stylesheet. A non-null result only joins the available
		/// list, and the user must still add it as a link; a null result changes nothing.
		/// </summary>
		protected void AddNewStylesheet()
		{
			var url = mProvider.RunAddStylesheetDialog(this);
			if (url != null)
			{
				mAll.Add(url.ToUrl());
				LoadStylesheets();
				OnUpdateUI(mCurrent);
			}
		}
		/// <summary>
		/// Sends a FileOpenThisFileCommand through CommandRouter for each selected available
		/// stylesheet, with Caller as the responder; the placeholder row has no Tag and is skipped.
		/// </summary>
		protected void OpenFile()
		{
			foreach (DataGridViewRow row in mStylesheetsTable.SelectedRows)
			{
				var url = row.Cells[0].Tag as Url;
				if (url != null)
				{
					var openCommand = new FileOpenThisFileCommand(url);
					CommandRouter.TryInvoke(Caller as IResponder, this, openCommand);
				}
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates and places the controls; the grid columns and button images are added later, in
		/// OnDialogInit.
		/// </summary>
		private void InitializeComponent()
		{
			StringFormat currentRowIndexFormat = new StringFormat();
			StringFormat stylesheetsRowIndexFormat = new StringFormat();
			this.mCancel = new System.Windows.Forms.Button();
			this.mOK = new System.Windows.Forms.Button();
			this.mCurrent = new TELTATRO.AppKit.CustomDataGridView();
			this.mRemove = new System.Windows.Forms.Button();
			this.mAdd = new System.Windows.Forms.Button();
			this.mLeftPanel = new System.Windows.Forms.Panel();
			this.mStylesheetsTable = new TELTATRO.AppKit.CustomDataGridView();
			this.mAddNew = new System.Windows.Forms.Button();
			this.mOpen = new System.Windows.Forms.Button();
			this.mUp = new System.Windows.Forms.Button();
			this.mDown = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.mCurrent)).BeginInit();
			this.mLeftPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mStylesheetsTable)).BeginInit();
			this.SuspendLayout();
			//
			// mCancel
			//
			this.mCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancel.Location = new System.Drawing.Point(492, 296);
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
			this.mOK.Location = new System.Drawing.Point(407, 296);
			this.mOK.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mOK.Name = "mOK";
			this.mOK.Size = new System.Drawing.Size(79, 23);
			this.mOK.TabIndex = 4;
			this.mOK.Text = "OK";
			//
			// mCurrent
			//
			this.mCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.mCurrent.AutoCommitCheckBoxes = false;
			this.mCurrent.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
			this.mCurrent.AutoSaveSettings = true;
			this.mCurrent.AutoSelectOnRightClick = true;
			this.mCurrent.BackgroundColor = System.Drawing.Color.White;
			this.mCurrent.BorderColor = System.Drawing.Color.DarkGray;
			this.mCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mCurrent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.mCurrent.DisplayRowIndeces = false;
			this.mCurrent.FindAndReplaceStartSelection = null;
			this.mCurrent.HandleClipboardCommands = true;
			this.mCurrent.InLoadValue = ((int)(0));
			this.mCurrent.KeySearchColumnIndex = 0;
			this.mCurrent.Language = null;
			this.mCurrent.ListValueColumn = null;
			this.mCurrent.Location = new System.Drawing.Point(305, 12);
			this.mCurrent.Name = "mCurrent";
			this.mCurrent.RemoveRowsOnDelete = false;
			this.mCurrent.RemoveSelectedRowsOnDelete = false;
			currentRowIndexFormat.Alignment = System.Drawing.StringAlignment.Far;
			currentRowIndexFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			currentRowIndexFormat.LineAlignment = System.Drawing.StringAlignment.Center;
			currentRowIndexFormat.Trimming = System.Drawing.StringTrimming.Character;
			this.mCurrent.RowIndexFormat = currentRowIndexFormat;
			this.mCurrent.RowIndexFormatRightMargin = 5;
			this.mCurrent.SaveColumnOrder = true;
			this.mCurrent.SaveUniqueColumnOrder = true;
			this.mCurrent.ShowColumnHeaderContextMenu = false;
			this.mCurrent.Size = new System.Drawing.Size(225, 244);
			this.mCurrent.SupportsFind = false;
			this.mCurrent.SupportsReplace = false;
			this.mCurrent.SyncXml = false;
			this.mCurrent.SyncXmlChild = "Node";
			this.mCurrent.SyncXmlFromChildValues = false;
			this.mCurrent.SyncXmlRoot = "Root";
			this.mCurrent.TabIndex = 0;
			this.mCurrent.UpdateSelectedCheckBoxesInBulk = false;
			this.mCurrent.WithinInit = false;
			//
			// mRemove
			//
			this.mRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mRemove.Location = new System.Drawing.Point(257, 118);
			this.mRemove.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mRemove.Name = "mRemove";
			this.mRemove.Size = new System.Drawing.Size(31, 23);
			this.mRemove.TabIndex = 1;
			//
			// mAdd
			//
			this.mAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mAdd.Location = new System.Drawing.Point(257, 91);
			this.mAdd.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mAdd.Name = "mAdd";
			this.mAdd.Size = new System.Drawing.Size(31, 23);
			this.mAdd.TabIndex = 2;
			//
			// mLeftPanel
			//
			this.mLeftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | System.Windows.Forms.AnchorStyles.Left)));
			this.mLeftPanel.Controls.Add(this.mStylesheetsTable);
			this.mLeftPanel.Controls.Add(this.mRemove);
			this.mLeftPanel.Controls.Add(this.mAdd);
			this.mLeftPanel.Location = new System.Drawing.Point(12, 12);
			this.mLeftPanel.Name = "mLeftPanel";
			this.mLeftPanel.Size = new System.Drawing.Size(290, 244);
			this.mLeftPanel.TabIndex = 0;
			//
			// mStylesheetsTable
			//
			this.mStylesheetsTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.mStylesheetsTable.AutoCommitCheckBoxes = false;
			this.mStylesheetsTable.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
			this.mStylesheetsTable.AutoSaveSettings = true;
			this.mStylesheetsTable.AutoSelectOnRightClick = true;
			this.mStylesheetsTable.BackgroundColor = System.Drawing.Color.White;
			this.mStylesheetsTable.BorderColor = System.Drawing.Color.DarkGray;
			this.mStylesheetsTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mStylesheetsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.mStylesheetsTable.DisplayRowIndeces = false;
			this.mStylesheetsTable.FindAndReplaceStartSelection = null;
			this.mStylesheetsTable.HandleClipboardCommands = true;
			this.mStylesheetsTable.InLoadValue = ((int)(0));
			this.mStylesheetsTable.KeySearchColumnIndex = 0;
			this.mStylesheetsTable.Language = null;
			this.mStylesheetsTable.ListValueColumn = null;
			this.mStylesheetsTable.Location = new System.Drawing.Point(0, 0);
			this.mStylesheetsTable.Name = "mStylesheetsTable";
			this.mStylesheetsTable.RemoveRowsOnDelete = false;
			this.mStylesheetsTable.RemoveSelectedRowsOnDelete = false;
			stylesheetsRowIndexFormat.Alignment = System.Drawing.StringAlignment.Far;
			stylesheetsRowIndexFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			stylesheetsRowIndexFormat.LineAlignment = System.Drawing.StringAlignment.Center;
			stylesheetsRowIndexFormat.Trimming = System.Drawing.StringTrimming.Character;
			this.mStylesheetsTable.RowIndexFormat = stylesheetsRowIndexFormat;
			this.mStylesheetsTable.RowIndexFormatRightMargin = 5;
			this.mStylesheetsTable.SaveColumnOrder = true;
			this.mStylesheetsTable.SaveUniqueColumnOrder = true;
			this.mStylesheetsTable.ShowColumnHeaderContextMenu = false;
			this.mStylesheetsTable.Size = new System.Drawing.Size(250, 243);
			this.mStylesheetsTable.SupportsFind = false;
			this.mStylesheetsTable.SupportsReplace = false;
			this.mStylesheetsTable.SyncXml = false;
			this.mStylesheetsTable.SyncXmlChild = "Node";
			this.mStylesheetsTable.SyncXmlFromChildValues = false;
			this.mStylesheetsTable.SyncXmlRoot = "Root";
			this.mStylesheetsTable.TabIndex = 3;
			this.mStylesheetsTable.UpdateSelectedCheckBoxesInBulk = false;
			this.mStylesheetsTable.WithinInit = false;
			//
			// mAddNew
			//
			this.mAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mAddNew.Location = new System.Drawing.Point(451, 262);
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
			this.mOpen.Size = new System.Drawing.Size(79, 23);
			this.mOpen.TabIndex = 2;
			this.mOpen.Text = "Open File";
			//
			// mUp
			//
			this.mUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mUp.Location = new System.Drawing.Point(536, 12);
			this.mUp.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mUp.Name = "mUp";
			this.mUp.Size = new System.Drawing.Size(35, 29);
			this.mUp.TabIndex = 4;
			//
			// mDown
			//
			this.mDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mDown.Location = new System.Drawing.Point(536, 45);
			this.mDown.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mDown.Name = "mDown";
			this.mDown.Size = new System.Drawing.Size(35, 29);
			this.mDown.TabIndex = 5;
			//
			// ManageStylesheetLinksDialog
			//
			this.AcceptButton = this.mOK;
			this.CancelButton = this.mCancel;
			this.ClientSize = new System.Drawing.Size(583, 329);
			this.Controls.Add(this.mUp);
			this.Controls.Add(this.mDown);
			this.Controls.Add(this.mOpen);
			this.Controls.Add(this.mAddNew);
			this.Controls.Add(this.mCurrent);
			this.Controls.Add(this.mLeftPanel);
			this.Controls.Add(this.mOK);
			this.Controls.Add(this.mCancel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(403, 331);
			this.Name = "ManageStylesheetLinksDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Stylesheet Links";
			((System.ComponentModel.ISupportInitialize)(this.mCurrent)).EndInit();
			this.mLeftPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mStylesheetsTable)).EndInit();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Button mCancel;
		private System.Windows.Forms.Button mOK;
		/// <summary>
		/// Grid of current links, shown in mLinkList order.
		/// </summary>
		private CustomDataGridView mCurrent;
		private System.Windows.Forms.Button mRemove;
		private System.Windows.Forms.Button mAdd;
		private System.Windows.Forms.Panel mLeftPanel;
		private System.Windows.Forms.Button mAddNew;
		private System.Windows.Forms.Button mOpen;
		/// <summary>
		/// Grid of available stylesheets, drawn from mAll.
		/// </summary>
		private CustomDataGridView mStylesheetsTable;
		private System.Windows.Forms.Button mUp;
		private System.Windows.Forms.Button mDown;
	}
}
