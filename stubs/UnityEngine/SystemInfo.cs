// Stand-in for the Unity engine: SystemInfo, the device's id (made once per install, 32 hex digits, kept in this
// install's PlayerPrefs).
using System;

namespace UnityEngine
{
	public static class SystemInfo
	{
		const string key = "identifier_unique";
		static readonly object gate = new object();

		public static string deviceUniqueIdentifier
		{
			get
			{
				lock (gate)
				{
					string id = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key, null) : null;
					if (string.IsNullOrEmpty(id))
					{
						id = Guid.NewGuid().ToString("N");
						PlayerPrefs.SetString(key, id);
					}
					return id;
				}
			}
		}
	}
}
