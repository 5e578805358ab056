/*
 * Builds one shared, ordered list of languages for the whole process. The list holds a "none"
 * entry, whose text comes from the string table and falls back to "(none)", followed by every
 * specific culture the platform reports, sorted by display name. The constructor is private, so
 * callers only enumerate the shared instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using TELTATRO.CoreKit;

namespace TELTATRO.XmlKit
{
	/// <summary>
	/// The languages a document may be in: first "none", then each specific culture, by display
	/// name.
	/// </summary>
	public class XmlLanguageManager : IEnumerable<XmlLanguage>
	{
		/// <summary>
		/// Set up when the type is initialised, so the culture scan runs just that once.
		/// </summary>
		private static XmlLanguageManager sShared = new XmlLanguageManager();
		private List<XmlLanguage> mLanguages = new List<XmlLanguage>();

		public static XmlLanguageManager Shared { get { return sShared; } }

		private XmlLanguageManager()
		{
			List<CultureInfo> cultures = new List<CultureInfo>(CultureInfo.GetCultures(CultureTypes.SpecificCultures));
			// string.Compare with two strings uses the current culture, so the order follows
			// whatever culture is in effect when the list is built.
			cultures.Sort((a, b) => string.Compare(a.DisplayName, b.DisplayName));

			mLanguages.Add(new XmlLanguage("none", StringManager.Get(typeof(XmlLanguageManager), 1, "(none)")));
			foreach (CultureInfo culture in cultures)
			{
				mLanguages.Add(new XmlLanguage(culture.Name, culture.DisplayName));
			}
		}

		public IEnumerator<XmlLanguage> GetEnumerator() { return mLanguages.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
