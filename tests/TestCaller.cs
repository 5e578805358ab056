/*
 * Acts as the host program for the dialog tests. Properties are kept in a dictionary keyed by the
 * path's text, commands are recorded and reported as handled, and both providers hand out the same
 * Files list. Asked counts every collect and add-new call.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CommonInterfacesKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CommonDialogsKit.Tests
{
	/// <summary>
	/// The program's part: holds properties, takes commands and provides a project's files.
	/// </summary>
	class TestCaller : IPropertyHolder, IResponder, IPageLayoutProvider, IStylesheetProvider
	{
		public Dictionary<string, string> Properties = new Dictionary<string, string>();
		public List<Command> Commands = new List<Command>();
		public UrlList Files = new UrlList();
		public int Asked;

		public void SetProperty(PropertyPath path, string value) { Properties[path.ToString()] = value; }

		public string GetProperty(PropertyPath path)
		{
			string value;
			Properties.TryGetValue(path.ToString(), out value);
			// An unknown path gives null, because TryGetValue leaves the out value at its default.
			return value;
		}

		public bool InvokeCommand(object sender, Command command)
		{
			Commands.Add(command);
			return true;
		}

		public void CollectPageLayouts(UrlList layouts) { Collect(layouts); }
		public void CollectNonTableStylesheets(UrlList stylesheets) { Collect(stylesheets); }
		public IUrl RunAddPageLayoutDialog(IWin32Window owner) { return AddNew(); }
		public IUrl RunAddStylesheetDialog(IWin32Window owner) { return AddNew(); }

		private void Collect(UrlList urls)
		{
			Asked++;
			urls.AddRange(Files);
		}

		private Url AddNew()
		{
			Asked++;
			// Every add-new call returns this same url and appends it to Files again, so later
			// collects list it once per call.
			Url url = new Url("file:///project/new/New1.x");
			Files.Add(url);
			return url;
		}
	}
}
