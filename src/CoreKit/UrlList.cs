using System.Collections.Generic;

namespace TELTATRO.CoreKit
{
	public class UrlList : List<Url>
	{
		/// <summary>
		/// Adds url unless an equal one is in the list already.
		/// </summary>
		public void AddUnique(Url url)
		{
			if (!Contains(url))
			{
				Add(url);
			}
		}

		/// <summary>
		/// Removes every url equal to url.
		/// </summary>
		public void RemoveEqual(Url url) { RemoveAll(u => u.Equals(url)); }

		public void RemoveUrls(UrlList urls)
		{
			foreach (Url url in urls)
			{
				RemoveEqual(url);
			}
		}

		/// <summary>
		/// The urls' texts, joined with separator.
		/// </summary>
		public string ToString(string separator) { return string.Join(separator, this); }
	}
}
