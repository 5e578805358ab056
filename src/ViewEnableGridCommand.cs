/*
 * Describes the "Snap to Grid" view command with a localized title and tooltip and the key tip
 * "NP".
 */
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.LexiconKit;

namespace TELTATRO.CommonDialogsKit
{
	[ViewCommandGroup]
	public class ViewEnableGridCommand : Command
	{
		public override string MenuTitle {get {return LocalizedStrings.Get(6,"Snap to Grid");}}
		public override string ToolTipText {get {return LocalizedStrings.Get(31,"Snap elements to the Layout Grid");}}
		public override string KeyTip { get { return "NP"; } }
	}
}
