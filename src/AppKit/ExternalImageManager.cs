using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Keeps one ImageList for each image url. A "resources:" url names an embedded resource of
	/// this assembly, any other url a file.
	/// </summary>
	public class ExternalImageManager
	{
		private const string ResourceScheme = "resources:";
		private static ExternalImageManager sShared = new ExternalImageManager();
		private Dictionary<Url, ImageList> mLists = new Dictionary<Url, ImageList>();

		public static ExternalImageManager Shared { get { return sShared; } }

		public ImageList GetImageList(Url url)
		{
			ImageList list;
			if (!mLists.TryGetValue(url, out list))
			{
				string text = url.ToString();
				Stream stream = text.StartsWith(ResourceScheme)
					? typeof(ExternalImageManager).Assembly.GetManifestResourceStream(text.Substring(ResourceScheme.Length))
					: File.OpenRead(url.ToFileSystemPath());
				list = new ImageList();
				using (stream)
				{
					list.Images.Add(Command.ImageFromStream(stream));
				}
				mLists.Add(url, list);
			}
			return list;
		}
	}
}
