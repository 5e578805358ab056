/*
 * Describes the "Edit Grid..." view command: a localized title and tooltip, the key tip "EG", and
 * an image loaded from the CommonDialogs resources. A themed image is reported only for the
 * "Light" theme.
 */
using System.Drawing;
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.LexiconKit;

namespace TELTATRO.CommonDialogsKit
{
	[ViewCommandGroup]
	public class ViewEditGridCommand : Command
	{
		public override string MenuTitle {get {return LocalizedStrings.Get(28,"Edit Grid...");}}
		public override string ImageFolder { get { return "CommonDialogs/"; } }
		public override Image Image { get { return LoadImage( typeof(Resources), "CommonDialogs/ViewEditGridCommand.Image" ); } }
		public override string ToolTipText {get {return LocalizedStrings.Get(29,"Edit the Grid Size");}}
		public override string KeyTip { get { return "EG"; } }

		public override bool HasThemedImage (string theme) { return theme == "Light"; }
	}
}
