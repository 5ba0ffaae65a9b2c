// Stand-in for the SecPlayerPrefs plug-in (encrypted device prefs): typed values (int, long,
// string) kept through the engine's PlayerPrefs, each under its own prefixed key as "type:value".
// Nothing is encrypted. HasKey is true after any Set.
using System.Globalization;
using UnityEngine;

namespace SecPlayerPrefs
{
	public static class SecurePlayerPrefs
	{
		const string prefix = "sec_";
		static readonly object gate = new object();

		public static bool HasKey(string key)
		{
			lock (gate) return PlayerPrefs.HasKey(prefix + key);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			string s = Read(key, out char type);
			if ((type == 'i' || type == 'l') && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) return v;
			return defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		}

		public static long GetLong(string key, long defaultValue)
		{
			long v;
			string s = Read(key, out char type);
			if ((type == 'i' || type == 'l') && long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) return v;
			return defaultValue;
		}

		public static void SetLong(string key, long value)
		{
			Write(key, 'l', value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue)
		{
			string s = Read(key, out char type);
			if (type == 's') return s;
			if (type == 'n') return null;
			return defaultValue;
		}

		// A null string is kept as such ("n:"), so the key still counts as set.
		public static void SetString(string key, string value)
		{
			if (value == null) Write(key, 'n', string.Empty);
			else Write(key, 's', value);
		}

		static string Read(string key, out char type)
		{
			string raw;
			lock (gate) raw = PlayerPrefs.HasKey(prefix + key) ? PlayerPrefs.GetString(prefix + key, null) : null;
			if (raw == null || raw.Length < 2 || raw[1] != ':')
			{
				type = '\0';
				return null;
			}
			type = raw[0];
			return raw.Substring(2);
		}

		static void Write(string key, char type, string payload)
		{
			lock (gate) PlayerPrefs.SetString(prefix + key, type + ":" + payload);
		}
	}
}
