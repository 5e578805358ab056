/*
 * Describes the "Show Grid" view command with a localized title and tooltip and the key tip "HG".
 */
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.LexiconKit;

namespace TELTATRO.CommonDialogsKit
{
	[ViewCommandGroup]
	public class ViewShowGridCommand : Command
	{
		public override string MenuTitle {get {return LocalizedStrings.Get(7,"Show Grid");}}
		public override string ToolTipText {get {return LocalizedStrings.Get(33,"Show the Layout Grid");}}
		public override string KeyTip { get { return "HG"; } }
	}
}
