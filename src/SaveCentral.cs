using System;
using System.Collections.Generic;
using System.Globalization;
using Firebase.Database;
using SecPlayerPrefs;
using UnityEngine;

/// <summary>
/// The registry of stored settings: one shared Pref per key, built on first use. It merges the
/// cloud copy into the local prefs and tracks the save counters that decide whether a sync
/// downloads or uploads.
/// </summary>
public static class SaveCentral
{
	public static Dictionary<string, Pref> prefs;

	/// <summary>
	/// Local save counter; the cloud copy is newer when saveCountServer differs from it.
	/// </summary>
	public static PrefLong saveCount;

	/// <summary>
	/// The counter stored with the cloud copy, under the fixed key "saveCountServer".
	/// </summary>
	public static PrefLong saveCountServer;

	/// <summary>
	/// Floats stay on this device only: there is no float pref to merge.
	/// </summary>
	private static Dictionary<string, float> floats = new Dictionary<string, float>();

	private static List<string> pendingFloats = new List<string>();

	private static readonly object locker = new object();

	static SaveCentral()
	{
		SaveCentral.prefs = new Dictionary<string, Pref>();
		SaveCentral.saveCount = new PrefLong("saveCount", Pref.MergeType.Local, 0L, false);
		SaveCentral.saveCountServer = new PrefLong("saveCountServer", Pref.MergeType.Server, 0L, false);
		SaveCentral.Register(SaveCentral.saveCountServer);

		// Currencies: every device's earnings add up.
		SaveCentral.Register(new PrefInt("souls", Pref.MergeType.Incremental, 0, false));
		SaveCentral.Register(new PrefInt("feathers", Pref.MergeType.Incremental, 0, false));
		SaveCentral.Register(new PrefInt("pinatas", Pref.MergeType.Incremental, 0, false));

		// Unlocks and one-time flags: true on any device wins.
		string[] greaterBools = new string[]
		{
			"noadsv2", "allColors", "allSins", "navidadColores", "alreadyRated", "doneTwitter", "doneFacebook",
			"tutorial", "firstTimePets", "firstTimeItems", "checkedCredits", "dPack1", "dPack2", "dPackYT"
		};
		for (int i = 0; i < greaterBools.Length; i++)
		{
			SaveCentral.Register(new PrefBool(greaterBools[i], Pref.MergeType.Greater, false, false));
		}

		// Per-device flags.
		string[] localBools = new string[]
		{
			"fpsWarned", "wrathFire", "rate_never", "tryingRate", "tryingFB", "tryingTW", "tryingSH", "tryingShare",
			"lastNavidad"
		};
		for (int i = 0; i < localBools.Length; i++)
		{
			SaveCentral.Register(new PrefBool(localBools[i], Pref.MergeType.Local, false, false));
		}
		SaveCentral.Register(new PrefBool("music", Pref.MergeType.Local, true, false));
		SaveCentral.Register(new PrefBool("sound", Pref.MergeType.Local, true, false));

		// Per-device numbers; -1 means "not set yet" for the last day rated, the chosen language and
		// the item or skill to show.
		string[] localInts = new string[]
		{
			"selectedChar", "piratepopup_partis", "vdDate", "seenVideos", "lastSharePet", "shareType",
			"firstPinataPopup", "recordPointsRK", "recordDistanceRK", "initDay", "offerDay"
		};
		for (int i = 0; i < localInts.Length; i++)
		{
			SaveCentral.Register(new PrefInt(localInts[i], Pref.MergeType.Local, 0, false));
		}
		string[] unsetInts = new string[]
		{
			"rate_lastday", "language", "showitem", "showskill"
		};
		for (int i = 0; i < unsetInts.Length; i++)
		{
			SaveCentral.Register(new PrefInt(unsetInts[i], Pref.MergeType.Local, -1, false));
		}
		SaveCentral.Register(new PrefInt("lastlrwd", Pref.MergeType.Greater, 0, false));
		SaveCentral.Register(new PrefInt("sessions", Pref.MergeType.Greater, 0, false));

		// Skill levels and character unlocks (a value above 0 is unlocked). Character 0 is the one
		// selected by default and costs nothing, so it starts unlocked.
		SaveCentral.Register(SaveCentral.NewIntArray("sklevel", Pref.MergeType.Greater, 0, Skills.skillNum));
		PrefIntArray characters = SaveCentral.NewIntArray("char", Pref.MergeType.Greater, 0, Stats.maxCharacters);
		characters.prefs[0].defaultContent = 1;
		SaveCentral.Register(characters);

		// Colour choices, 3 layers a character, starting from the default colours.
		int[] colors = Texturizer.IColors();
		PrefIntArray configs = SaveCentral.NewIntArray("colob_", Pref.MergeType.Local, 0, Stats.maxCharacters * 3);
		for (int i = 0; i < configs.prefs.Length; i++)
		{
			configs.prefs[i].defaultContent = colors[i];
		}
		SaveCentral.Register(configs);

		// Ownership of every product; Product makes the consumables' flags Local.
		string[] skus = Purchases.SkuList();
		for (int i = 0; i < skus.Length; i++)
		{
			SaveCentral.Register(new PrefBool(Product.Key(skus[i]), Pref.MergeType.Greater, false, false));
		}
	}

	private static PrefIntArray NewIntArray(string _key, Pref.MergeType _merge, int _default, int _length)
	{
		PrefIntArray intArray = new PrefIntArray(_key, _merge, _default, _length, false);
		// The array itself carries the merge type too, so GetDirtyLight treats it like its entries.
		intArray.merge = _merge;
		return intArray;
	}

	/// <summary>
	/// Adds a pref under its key unless one is already there, and returns the one kept, so every
	/// caller shares the same object. For prefs of other classes that must reach the cloud.
	/// </summary>
	public static Pref Register(Pref _pref)
	{
		lock (SaveCentral.locker)
		{
			Pref pref;
			if (SaveCentral.prefs.TryGetValue(_pref.key, out pref))
			{
				return pref;
			}
			SaveCentral.prefs[_pref.key] = _pref;
			return _pref;
		}
	}

	/// <summary>
	/// Never null: a key nobody registered becomes a Local int with default 0.
	/// </summary>
	public static Pref GetPref(string _key)
	{
		lock (SaveCentral.locker)
		{
			Pref pref;
			if (!SaveCentral.prefs.TryGetValue(_key, out pref))
			{
				UnityEngine.Debug.Log("SaveCentral: unregistered key " + _key + ", kept as a local int");
				pref = new PrefInt(_key, Pref.MergeType.Local, 0, false);
				SaveCentral.prefs[_key] = pref;
			}
			return pref;
		}
	}

	private static PrefBool GetPrefBool(string _key)
	{
		lock (SaveCentral.locker)
		{
			Pref pref;
			if (!SaveCentral.prefs.TryGetValue(_key, out pref))
			{
				UnityEngine.Debug.Log("SaveCentral: unregistered key " + _key + ", kept as a local bool");
				pref = new PrefBool(_key, Pref.MergeType.Local, false, false);
				SaveCentral.prefs[_key] = pref;
			}
			return (PrefBool)pref;
		}
	}

	public static int GetInt(string _key)
	{
		return ((PrefInt)SaveCentral.GetPref(_key)).content;
	}

	public static void SetInt(string _key, int _value, bool _deferred = false)
	{
		((PrefInt)SaveCentral.GetPref(_key)).SetValue(_value, _deferred);
	}

	public static bool GetBool(string _key)
	{
		return SaveCentral.GetPrefBool(_key).content;
	}

	public static void SetBool(string _key, bool _value, bool _deferred = false)
	{
		SaveCentral.GetPrefBool(_key).SetValue(_value, _deferred);
	}

	public static float GetFloat(string _key)
	{
		lock (SaveCentral.locker)
		{
			float value;
			if (!SaveCentral.floats.TryGetValue(_key, out value))
			{
				value = float.Parse(SecurePlayerPrefs.GetString(_key, "0"), CultureInfo.InvariantCulture);
				SaveCentral.floats[_key] = value;
			}
			return value;
		}
	}

	/// <summary>
	/// A deferred value stays in memory until the next merge saves the prefs.
	/// </summary>
	public static void SetFloat(string _key, float _value, bool _deferred = false)
	{
		lock (SaveCentral.locker)
		{
			SaveCentral.floats[_key] = _value;
			if (_deferred)
			{
				if (!SaveCentral.pendingFloats.Contains(_key))
				{
					SaveCentral.pendingFloats.Add(_key);
				}
			}
			else
			{
				SaveCentral.pendingFloats.Remove(_key);
				SecurePlayerPrefs.SetString(_key, _value.ToString("R", CultureInfo.InvariantCulture));
			}
		}
	}

	private static void SaveFloats()
	{
		lock (SaveCentral.locker)
		{
			for (int i = 0; i < SaveCentral.pendingFloats.Count; i++)
			{
				string key = SaveCentral.pendingFloats[i];
				SecurePlayerPrefs.SetString(key, SaveCentral.floats[key].ToString("R", CultureInfo.InvariantCulture));
			}
			SaveCentral.pendingFloats.Clear();
		}
	}

	/// <summary>
	/// True once a value has been stored under the key, here or on an earlier run.
	/// </summary>
	public static bool HasKey(string _key)
	{
		Pref pref;
		lock (SaveCentral.locker)
		{
			SaveCentral.prefs.TryGetValue(_key, out pref);
		}
		if (pref != null)
		{
			return pref.HasKey();
		}
		return SecurePlayerPrefs.HasKey(_key);
	}

	/// <summary>
	/// The cloud user key of this save, or "" before one is made.
	/// </summary>
	public static string currentID
	{
		get
		{
			string id = SecurePlayerPrefs.GetString("octahedron_firebase_id", string.Empty);
			return (id != null) ? id : string.Empty;
		}
	}

	private static List<Pref> AllPrefs()
	{
		lock (SaveCentral.locker)
		{
			return new List<Pref>(SaveCentral.prefs.Values);
		}
	}

	/// <summary>
	/// Local changes wait for upload (Local and Server prefs never count).
	/// </summary>
	public static bool NeedsUpdate()
	{
		List<Pref> all = SaveCentral.AllPrefs();
		for (int i = 0; i < all.Count; i++)
		{
			if (all[i].GetDirtyLight())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Merges the cloud copy (users/&lt;id&gt;/sweetsins; null for a new account) into the local
	/// prefs, then uploads the result with both counters one past the larger of the two.
	/// </summary>
	public static void Merge(DataSnapshot _snapshot)
	{
		Dictionary<string, object> server = (_snapshot != null) ? (_snapshot.Value as Dictionary<string, object>) : null;

		// The server counter goes first: Incremental merges compare it with the local one.
		object serverCount;
		if (server != null && server.TryGetValue(SaveCentral.saveCountServer.key, out serverCount) && serverCount != null)
		{
			SaveCentral.MergeOne(SaveCentral.saveCountServer, serverCount);
		}

		List<Pref> all = SaveCentral.AllPrefs();
		for (int i = 0; i < all.Count; i++)
		{
			Pref pref = all[i];
			if (pref == SaveCentral.saveCountServer)
			{
				continue;
			}
			object value;
			if (server != null && server.TryGetValue(pref.key, out value) && value != null)
			{
				SaveCentral.MergeOne(pref, value);
			}
			else
			{
				// Missing on the server: send the local copy up.
				pref.SetDirty(true, false);
			}
		}

		// Merges write deferred; this stores them.
		for (int i = 0; i < all.Count; i++)
		{
			all[i].Save();
		}
		SaveCentral.SaveFloats();

		long next = Math.Max(SaveCentral.saveCount.content, SaveCentral.saveCountServer.content) + 1L;
		SaveCentral.saveCount.SetValue(next, false);
		SaveCentral.saveCountServer.SetValue(next, false);

		Octahedron.Upload(_snapshot);
		Stats.Reload();
		MissionManagement.Reload();
	}

	/// <summary>
	/// A value of the wrong shape (an array entry missing, another type) keeps the local value and
	/// marks it for upload.
	/// </summary>
	private static void MergeOne(Pref _pref, object _value)
	{
		try
		{
			_pref.Merge(_value, false);
		}
		catch (Exception e)
		{
			UnityEngine.Debug.Log("SaveCentral: merge of " + _pref.key + " failed, local copy kept: " + e.Message);
			_pref.SetDirty(true, false);
		}
	}

	/// <summary>
	/// After a successful upload the server holds every local change: Incremental deltas fold
	/// into their base and nothing is dirty any more.
	/// </summary>
	public static void EndedUpload(bool _ok)
	{
		if (!_ok)
		{
			return;
		}
		List<Pref> all = SaveCentral.AllPrefs();
		for (int i = 0; i < all.Count; i++)
		{
			all[i].Uploaded();
			all[i].SetDirty(false, false);
		}
	}

	/// <summary>
	/// Companion games found on the same account unlock their pets: 31 for Happy Hop, 49 for
	/// Symmetria.
	/// </summary>
	public static void CheckUnlocksMerge()
	{
		if (Octahedron.hasHappyHop && !PetStats.PetAvailable(31))
		{
			PetStats.PurchaseEgg(31);
		}
		if (Octahedron.hasSymmetry && !PetStats.PetAvailable(49))
		{
			PetStats.PurchaseEgg(49);
		}
	}
}
