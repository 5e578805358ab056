/*
 * A SplitContainer with nothing added; Dialog.WrapInVerticalSplitter creates it.
 */
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	public class CustomSplitContainer : SplitContainer
	{
	}
}
