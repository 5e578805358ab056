using System;
using System.IO;

namespace TELTATRO.CoreKit
{
	public interface IUrl
	{
		Url ToUrl();
	}

	/// <summary>
	/// A URI such as "file:///p/a.css" or "resources:Images/MoveUp.bmp", or a path relative to a
	/// folder url. Two urls are equal when their texts are.
	/// </summary>
	public class Url : IUrl
	{
		private string mText;

		/// <summary>
		/// A text that starts with a scheme is kept as it is; any other text is a local path and is
		/// made a file URI.
		/// </summary>
		public Url(string text)
		{
			int colon = text.IndexOf(':');
			// A one-letter scheme is a drive letter, so "C:\a.css" is a path.
			bool hasScheme = colon > 1 && Uri.CheckSchemeName(text.Substring(0, colon));
			mText = hasScheme ? text : new Uri(Path.GetFullPath(text)).AbsoluteUri;
		}

		private Url() { }

		/// <summary>
		/// The file name: what follows the last "/".
		/// </summary>
		public string Name { get { return Uri.UnescapeDataString(mText.Substring(NameStart)); } }

		/// <summary>
		/// The containing folder, ending in "/".
		/// </summary>
		public Url ToFolder() { return FromText(mText.Substring(0, NameStart)); }

		/// <summary>
		/// This url relative to the folder url root, such as "sub/" or "../other/a.css".
		/// </summary>
		public Url ToRelative(IUrl root)
		{
			Uri relative = new Uri(root.ToUrl().mText).MakeRelativeUri(new Uri(mText));
			return FromText(relative.OriginalString);
		}

		/// <summary>
		/// The local path of a file url; for a relative url, its path with the system's separator.
		/// </summary>
		public string ToFileSystemPath()
		{
			if (mText.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				return new Uri(mText).LocalPath;
			}
			return Uri.UnescapeDataString(mText).Replace('/', Path.DirectorySeparatorChar);
		}

		public Url ToUrl() { return this; }

		public override string ToString() { return mText; }

		public override bool Equals(object obj)
		{
			IUrl other = obj as IUrl;
			return other != null && other.ToUrl().mText == mText;
		}

		public override int GetHashCode() { return mText.GetHashCode(); }

		#region Private

		private int NameStart { get { return mText.LastIndexOfAny(new char[] { '/', ':' }) + 1; } }

		private static Url FromText(string text)
		{
			Url url = new Url();
			url.mText = text;
			return url;
		}
		#endregion
	}
}
