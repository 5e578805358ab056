/*
 * Static lookups that pass this class's type to StringManager, so each id and fallback string
 * resolves against this kit's own string table.
 */
using TELTATRO.CoreKit;

namespace TELTATRO.CommonDialogsKit
{
	abstract class LocalizedStrings : StringManager
	{
		public new static string Get(int id, string s) { return StringManager.Get(typeof(LocalizedStrings), id, s); }
		public new static string Get(StringList langs, int id, string s) { return StringManager.Get(langs, typeof(LocalizedStrings), id, s); }
		public new static string GetSL(int id, string s) { return StringManager.GetSL(typeof(LocalizedStrings), id, s); }
	}
}
