using System;
using System.IO;

namespace TELTATRO.LexiconKit
{
	/// <summary>
	/// Finds the spell-check dictionaries installed in the folder "Dictionaries" beside the program.
	/// </summary>
	public class DictionaryController
	{
		private static DictionaryController sInstance = new DictionaryController();

		/// <summary>
		/// The folder that holds the installed dictionaries.
		/// </summary>
		internal static string Folder { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionaries"); } }

		public static DictionaryController GetInstance() { return sInstance; }

		/// <summary>
		/// The dictionary for the language code when its "code.dic" or "code.aff" is installed,
		/// else null.
		/// </summary>
		public Lexicon GetDictionary(string code)
		{
			Lexicon lexicon = new Lexicon(code);
			return File.Exists(lexicon.DicFile) || File.Exists(lexicon.AffFile) ? lexicon : null;
		}
	}

	public class Lexicon
	{
		private string mCode;

		public Lexicon(string code) { mCode = code; }

		/// <summary>
		/// A spell check needs both the word list and the affix file.
		/// </summary>
		public bool HasSpellCheck { get { return File.Exists(DicFile) && File.Exists(AffFile); } }

		internal string DicFile { get { return Path.Combine(DictionaryController.Folder, mCode + ".dic"); } }
		internal string AffFile { get { return Path.Combine(DictionaryController.Folder, mCode + ".aff"); } }
	}
}
