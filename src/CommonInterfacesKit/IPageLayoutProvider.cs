using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.CommonInterfacesKit
{
	/// <summary>
	/// The page layouts of a project; the program that opens the dialogs implements it.
	/// </summary>
	public interface IPageLayoutProvider
	{
		void CollectPageLayouts(UrlList layouts);

		/// <summary>
		/// The new page layout, or null when none was made.
		/// </summary>
		IUrl RunAddPageLayoutDialog(IWin32Window owner);
	}
}
