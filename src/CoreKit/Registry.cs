using System;
using Microsoft.Win32;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A settings key under the current user's registry (Mono keeps it in files under
	/// ~/.mono/registry). The key is opened, or created, when constructed and closed on Dispose.
	/// </summary>
	public class Registry : IDisposable
	{
		private RegistryKey mKey;

		public Registry(string path) { mKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path); }
		public Registry(Registry parent, string name) { mKey = parent.mKey.CreateSubKey(name); }

		public void Set(string name, bool value) { Set(name, value ? 1 : 0); }
		public void Set(string name, int value) { mKey.SetValue(name, value, RegistryValueKind.DWord); }

		/// <summary>
		/// Returns fallback when the value is missing.
		/// </summary>
		public bool GetBool(string name, bool fallback) { return GetInt(name, fallback ? 1 : 0) != 0; }

		public int GetInt(string name, int fallback)
		{
			object value = mKey.GetValue(name);
			return value is int ? (int)value : fallback;
		}

		public void Dispose() { mKey.Close(); }
	}
}
