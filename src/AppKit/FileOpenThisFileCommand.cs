using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Asks the responder to open the file at Url.
	/// </summary>
	public class FileOpenThisFileCommand : Command
	{
		private Url mUrl;

		public FileOpenThisFileCommand(Url url) { mUrl = url; }

		public Url Url { get { return mUrl; } }
	}
}
