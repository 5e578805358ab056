/*
 * Describes the "Smart Snap" view command, giving its localized title and tooltip and an image
 * from the CommonDialogs resources. It leaves the key tip to the base class.
 */
using System.Drawing;
using System.Security;
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.LexiconKit;

namespace TELTATRO.CommonDialogsKit
{
	[ViewCommandGroup]
	public class ViewEnableSnapCommand : Command
	{
		public override string MenuTitle { get {return LocalizedStrings.Get(22,"Smart Snap"); }}
		public override string ToolTipText { get { return LocalizedStrings.Get(24,"Snap frames to other display positions"); }}
		public override Image Image { get { return LoadImage( typeof(Resources), "CommonDialogs/ViewEnableSnapCommand.Image" ); } }
	}
}
