/*
 * Supplies the "Grid" menu entry. PostInit adds the snap, show and edit grid commands, in that
 * order, to the item's drop-down, each routed to the first responder. If the item has no
 * drop-down, nothing is added.
 */
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.CoreKit;
using TELTATRO.AppKit;
using TELTATRO.LexiconKit;

namespace TELTATRO.CommonDialogsKit
{
	[MenuCommandGroup]
	public class MenuGridCommand : MenuCommand
	{
		public override string MenuTitle {get {return LocalizedStrings.Get(27,"Grid");}}

		public override void PostInit (ToolStripItem item)
		{
			base.PostInit(item);

			ToolStripDropDown dd = GetDropDown(item);
			if (dd != null) {
				new ViewEnableGridCommand().AddTo(Router.FirstResponder, dd);
				new ViewShowGridCommand().AddTo(Router.FirstResponder, dd);
				new ViewEditGridCommand().AddTo(Router.FirstResponder, dd);
			}
		}
	}
}
