// Stand-in for the device-identifier plug-in: an id made once per install (32 hex digits) and
// kept in this install's PlayerPrefs.
using System;
using UnityEngine;

public static class Identifier
{
	const string key = "identifier_unique";
	static readonly object gate = new object();

	public static string unique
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
