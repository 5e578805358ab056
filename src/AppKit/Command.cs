using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A command that a menu item sends to the responder when clicked.
	/// </summary>
	public abstract class Command
	{
		public virtual string MenuTitle { get { return null; } }
		public virtual string ToolTipText { get { return null; } }
		public virtual string KeyTip { get { return null; } }
		public virtual string ImageFolder { get { return null; } }
		public virtual Image Image { get { return null; } }

		public virtual bool HasThemedImage(string theme) { return false; }

		/// <summary>
		/// Called once the command's item is in its drop-down.
		/// </summary>
		public virtual void PostInit(ToolStripItem item) { }

		/// <summary>
		/// Adds an item with the command's title, image and tooltip to dropDown; a click on it
		/// sends the command to responder.
		/// </summary>
		public void AddTo(IResponder responder, ToolStripDropDown dropDown)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(MenuTitle, Image);
			item.ToolTipText = ToolTipText;
			item.Click += delegate(object sender, EventArgs e)
			{
				CommandRouter.TryInvoke(responder, item, this);
			};
			dropDown.Items.Add(item);
			PostInit(item);
		}

		/// <summary>
		/// The image in the embedded resource name of t's assembly.
		/// </summary>
		protected static Image LoadImage(Type t, string name)
		{
			using (Stream stream = t.Assembly.GetManifestResourceStream(name))
			{
				return ImageFromStream(stream);
			}
		}

		/// <summary>
		/// A copy of the image in stream, so that the stream may be closed.
		/// </summary>
		internal static Image ImageFromStream(Stream stream)
		{
			using (Image image = Image.FromStream(stream))
			{
				return new Bitmap(image);
			}
		}
	}

	/// <summary>
	/// A command whose item holds further items.
	/// </summary>
	public abstract class MenuCommand : Command
	{
		/// <summary>
		/// The item's drop-down when it has one, else null.
		/// </summary>
		protected ToolStripDropDown GetDropDown(ToolStripItem item)
		{
			ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
			return dropDownItem != null ? dropDownItem.DropDown : null;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class MenuCommandGroupAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ViewCommandGroupAttribute : Attribute
	{
	}
}
