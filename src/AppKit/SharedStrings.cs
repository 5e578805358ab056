/*
 * Each read looks up the current UI language's text for ids 1 to 3, returning the English text
 * when no table has it.
 */
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Strings that many dialogs share.
	/// </summary>
	public static class SharedStrings
	{
		public static string DialogOK { get { return StringManager.Get(typeof(SharedStrings), 1, "OK"); } }
		public static string DialogCancel { get { return StringManager.Get(typeof(SharedStrings), 2, "Cancel"); } }
		public static string DefaultValue { get { return StringManager.Get(typeof(SharedStrings), 3, "(Default)"); } }
	}
}
