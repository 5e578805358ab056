using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Looks strings up by id in the string tables embedded in a type's assembly: one resource
	/// "Strings.&lt;language&gt;.txt" a language, one "id=text" a line. The English text that the
	/// caller passes is the source, and comes back when no table asked has the id.
	/// </summary>
	public abstract class StringManager
	{
		public static string Get(int id, string s) { return Get(typeof(StringManager), id, s); }
		public static string Get(StringList langs, int id, string s) { return Get(langs, typeof(StringManager), id, s); }
		public static string GetSL(int id, string s) { return GetSL(typeof(StringManager), id, s); }

		/// <summary>
		/// Asks for the current UI culture, by its name and then by its two-letter name.
		/// </summary>
		public static string Get(Type t, int id, string s) { return Get(CultureLanguages(CultureInfo.CurrentUICulture), t, id, s); }

		/// <summary>
		/// Asks for the UI culture installed with the system rather than the current one.
		/// </summary>
		public static string GetSL(Type t, int id, string s) { return Get(CultureLanguages(CultureInfo.InstalledUICulture), t, id, s); }

		/// <summary>
		/// Tries each language in order and returns the first text found, else s.
		/// </summary>
		public static string Get(StringList langs, Type t, int id, string s)
		{
			foreach (string lang in langs)
			{
				string text;
				if (GetTable(t.Assembly, lang).TryGetValue(id, out text))
				{
					return text;
				}
			}
			return s;
		}

		#region Private

		private static Dictionary<string, Dictionary<int, string>> sTables = new Dictionary<string, Dictionary<int, string>>();

		private static StringList CultureLanguages(CultureInfo culture)
		{
			StringList langs = new StringList();
			langs.Add(culture.Name);
			langs.Add(culture.TwoLetterISOLanguageName);
			return langs;
		}

		/// <summary>
		/// Reads a table once per assembly and language; a missing table is kept as an empty one.
		/// </summary>
		private static Dictionary<int, string> GetTable(Assembly assembly, string lang)
		{
			string key = assembly.FullName + "|" + lang;
			lock (sTables)
			{
				Dictionary<int, string> table;
				if (!sTables.TryGetValue(key, out table))
				{
					table = new Dictionary<int, string>();
					Stream stream = assembly.GetManifestResourceStream("Strings." + lang + ".txt");
					if (stream != null)
					{
						using (StreamReader reader = new StreamReader(stream))
						{
							string line;
							while ((line = reader.ReadLine()) != null)
							{
								int id;
								int equals = line.IndexOf('=');
								if (equals > 0 && int.TryParse(line.Substring(0, equals), out id))
								{
									table[id] = line.Substring(equals + 1);
								}
							}
						}
					}
					sTables.Add(key, table);
				}
				return table;
			}
		}
		#endregion
	}
}
