using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.CommonInterfacesKit
{
	/// <summary>
	/// The stylesheets of a project; the program that opens the dialogs implements it.
	/// </summary>
	public interface IStylesheetProvider
	{
		void CollectNonTableStylesheets(UrlList stylesheets);

		/// <summary>
		/// The new stylesheet, or null when none was made.
		/// </summary>
		IUrl RunAddStylesheetDialog(IWin32Window owner);
	}
}
