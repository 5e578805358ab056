using System.IO;
using TELTATRO.CoreKit;
using TELTATRO.LexiconKit;

namespace TELTATRO.XmlKit
{
	/// <summary>
	/// A language that a document's xml:lang may name.
	/// </summary>
	public class XmlLanguage
	{
		private string mCode;
		private string mLanguage;

		public XmlLanguage(string code, string language)
		{
			mCode = code;
			mLanguage = language;
		}

		public string Code { get { return mCode; } }

		/// <summary>
		/// The language's display name.
		/// </summary>
		public string Language { get { return mLanguage; } }

		/// <summary>
		/// The installed SSCE lexicons for the code, "code.clx" and "code.tlx" in the dictionary
		/// folder, looked up when asked.
		/// </summary>
		public StringList SSCEDictionaries
		{
			get
			{
				StringList found = new StringList();
				foreach (string extension in new string[] { ".clx", ".tlx" })
				{
					string file = Path.Combine(DictionaryController.Folder, mCode + extension);
					if (File.Exists(file))
					{
						found.Add(file);
					}
				}
				return found;
			}
		}
	}
}
