/*
 * Runs one of four demos picked by the first argument: a grid menu, the xml:lang page, or the
 * page-layout or stylesheet link dialogs for the folder named by the second argument. The single
 * Program object acts as first responder and as every dialog's Caller. It prints the commands it
 * receives, keeps properties in memory, and lists or creates files in mFolder for the provider
 * calls. An unknown word, or layouts or stylesheets without a folder, prints the usage and exits
 * with 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CommonInterfacesKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CommonDialogsKit.Example
{
	/// <summary>
	/// Plays the part of the program that uses the kit: it takes the commands, holds the
	/// document's properties, and provides the page layouts and stylesheets of a project folder.
	/// </summary>
	class Program : IResponder, IPropertyHolder, IPageLayoutProvider, IStylesheetProvider
	{
		/// <summary>
		/// Keyed by the path's text, so two PropertyPath objects with equal text share one entry.
		/// </summary>
		private Dictionary<string, string> mProperties = new Dictionary<string, string>();
		private string mFolder;

		public bool InvokeCommand(object sender, Command command)
		{
			FileOpenThisFileCommand open = command as FileOpenThisFileCommand;
			// Returning true tells CommandRouter.TryInvoke that the command was taken.
			Console.WriteLine(open != null ? "open: " + open.Url.ToFileSystemPath() : "command: " + command.GetType().Name);
			return true;
		}

		public void SetProperty(PropertyPath path, string value)
		{
			mProperties[path.ToString()] = value;
			Console.WriteLine(path + " = " + value);
		}

		public string GetProperty(PropertyPath path)
		{
			string value;
			// A path that was never set leaves value null, so the result is null rather than an
			// exception.
			mProperties.TryGetValue(path.ToString(), out value);
			return value;
		}

		public void CollectPageLayouts(UrlList layouts) { Collect(layouts, "layout"); }
		public void CollectNonTableStylesheets(UrlList stylesheets) { Collect(stylesheets, "css"); }
		public IUrl RunAddPageLayoutDialog(IWin32Window owner) { return AddNew("layout"); }
		public IUrl RunAddStylesheetDialog(IWin32Window owner) { return AddNew("css"); }

		private void Collect(UrlList urls, string extension)
		{
			// Only files directly in the folder match; sorting keeps the list order independent of
			// the file system.
			string[] files = Directory.GetFiles(mFolder, "*." + extension);
			Array.Sort(files);
			foreach (string file in files)
			{
				urls.Add(new Url(file));
			}
		}

		/// <summary>
		/// Creates the next free NewN file of the folder.
		/// </summary>
		private Url AddNew(string extension)
		{
			int n = 1;
			// Counts up to the first unused name: with New1.css and New2.css present, this yields
			// New3.css.
			while (File.Exists(Path.Combine(mFolder, "New" + n + "." + extension))) { n++; }

			string file = Path.Combine(mFolder, "New" + n + "." + extension);
			// Creating the empty file reserves the name, so the next call moves on to the
			// following number.
			File.WriteAllText(file, "");
			return new Url(file);
		}

		[STAThread]
		static int Main(string[] args)
		{
			Program program = new Program();
			Router.FirstResponder = program;
			string word = args.Length > 0 ? args[0] : "";
			program.mFolder = args.Length > 1 ? Path.GetFullPath(args[1]) : null;

			if (word == "grid")
			{
				Form form = new Form();
				form.Text = "Grid";
				MenuStrip menu = new MenuStrip();
				ToolStripMenuItem view = new ToolStripMenuItem("View");
				menu.Items.Add(view);
				new MenuGridCommand().AddTo(program, view.DropDown);
				new ViewEnableSnapCommand().AddTo(program, view.DropDown);
				form.Controls.Add(new GridPreview());
				form.Controls.Add(menu);
				form.MainMenuStrip = menu;
				Application.Run(form);
			}
			else if (word == "language")
			{
				// Set before ShowDialog because Dialog.OnLoad fills synced controls from the
				// Caller; without a code argument the value is null.
				program.mProperties["prop/xml:lang"] = args.Length > 1 ? args[1] : null;
				CommonXmlLanguageDialogPage page = new CommonXmlLanguageDialogPage();
				page.Caller = program;
				// The page has no buttons of its own: the program that shows it adds them.
				page.AcceptButton = AddButton(page, SharedStrings.DialogOK, DialogResult.OK, 71);
				// Sits below OK in the same right-anchored column.
				page.CancelButton = AddButton(page, SharedStrings.DialogCancel, DialogResult.Cancel, 100);
				page.ShowDialog();
			}
			else if (word == "layouts" && program.mFolder != null)
			{
				ManagePageLayoutLinksDialog dialog = new ManagePageLayoutLinksDialog();
				dialog.Caller = program;
				dialog.PageLayoutProvider = program;
				// The chosen links are printed only when the dialog closes with OK.
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					foreach (Url url in dialog.LinkList) { Console.WriteLine(url); }
				}
			}
			else if (word == "stylesheets" && program.mFolder != null)
			{
				// The trailing separator makes this a folder url ending in "/", so relative links
				// resolve inside the folder.
				ManageStylesheetLinksDialog dialog = new ManageStylesheetLinksDialog(new Url(program.mFolder + Path.DirectorySeparatorChar));
				dialog.Caller = program;
				dialog.Holder = program;
				dialog.StylesheetProvider = program;
				dialog.ShowDialog();
			}
			else
			{
				Console.Error.WriteLine("usage: Example.exe grid | language [code] | layouts <folder> | stylesheets <folder>");
				return 1;
			}
			return 0;
		}

		private static Button AddButton(Form page, string text, DialogResult result, int top)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			// x 383 plus width 75 puts the right edge at 458, and the right anchor keeps that
			// margin when the page is resized.
			button.SetBounds(383, top, 75, 23);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			page.Controls.Add(button);
			return button;
		}
	}
}
