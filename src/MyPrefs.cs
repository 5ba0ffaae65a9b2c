/*
 * Persists integer settings through SecurePlayerPrefs and merges them with a server copy given as
 * a dictionary. PrefInt holds one value, loaded lazily on first read. It writes at once or defers
 * the write to Save, and it reconciles with the server value according to its MergeType.
 * Incremental ints keep a stored base plus a local delta, so locally gained progress survives a
 * merge. PrefIntIncrementalUniqueList stores a set of distinct ints as PrefInt entries keyed
 * key+index, with the entry count under key+"_count". Its Merge takes the union of the local and
 * server lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SecPlayerPrefs;
using UnityEngine;

public class PrefIntIncrementalUniqueList : Pref
{
	/// <summary>
	/// Entry i always uses key key+i. The list code rebuilds entries whenever that key would stop
	/// matching the index.
	/// </summary>
	private List<PrefInt> m_prefs;

	public PrefIntIncrementalUniqueList(string _key, Pref.MergeType _merge, bool _preload = false)
	{
		this.key = _key;
		this.merge = _merge;
		if (_preload)
		{
			this.Load(_preload);
		}
	}

	public List<PrefInt> prefs
	{
		get
		{
			if (!this.loaded)
			{
				this.Load(false);
			}
			return this.m_prefs;
		}
	}

	private void Load(bool _preload)
	{
		// Both flags are set before the loop because the loop goes through the prefs property. If
		// loaded were still false there, each access would call Load again.
		this.loaded = true;
		this.m_prefs = new List<PrefInt>();
		int count = SecurePlayerPrefs.GetInt(this.key + "_count", 0);
		for (int i = 0; i < count; i++)
		{
			this.prefs.Add(new PrefInt(this.key + i.ToString(), Pref.MergeType.Greater, 0, _preload));
		}
	}

	public override void Save()
	{
		// Writes only when a change marked the list deferred. Each entry then writes only if its
		// own deferred flag is set.
		if (this.deferred)
		{
			this.deferred = false;
			SecurePlayerPrefs.SetInt(this.key + "_count", this.prefs.Count);
			for (int i = 0; i < this.prefs.Count; i++)
			{
				this.prefs[i].Save();
			}
		}
	}

	public override void UploadReq(Dictionary<string, object> _updater, string _path)
	{
		// Entries go under a key folder. With an empty path and key "k", the count lands at
		// "k/k_count" and entry 0 at "k/k0". PrefInt.UploadReq adds only dirty entries.
		_updater[_path + this.key + "/" + this.key + "_count"] = this.prefs.Count;
		for (int i = 0; i < this.prefs.Count; i++)
		{
			this.prefs[i].UploadReq(_updater, _path + this.key + "/");
		}
	}

	public override string ToSaveString()
	{
		// Example: key "k" holding 3 and 7 gives "k\n2\nk0\n3\nk1\n7\n".
		string saveString = this.key + "\n" + this.prefs.Count + "\n";
		for (int i = 0; i < this.prefs.Count; i++)
		{
			saveString += this.prefs[i].ToSaveString();
		}
		return saveString;
	}

	public override bool GetDirty()
	{
		// The list's own modified flag is not consulted; the list is dirty when any entry is.
		for (int i = 0; i < this.prefs.Count; i++)
		{
			if (this.prefs[i].GetDirty())
			{
				return true;
			}
		}
		return false;
	}

	public override void SetDirty(bool _value, bool _deferred)
	{
		for (int i = 0; i < this.prefs.Count; i++)
		{
			this.prefs[i].SetDirty(_value, _deferred);
		}
	}

	public void AddUnique(int _content, bool _deferred)
	{
		bool found = false;
		for (int i = 0; i < this.prefs.Count; i++)
		{
			if (this.prefs[i].content == _content)
			{
				found = true;
			}
		}
		if (!found)
		{
			// Marked deferred so Save writes the list, now or on the next Save.
			this.deferred = true;
			// The new entry is keyed by the current count, so its key matches the index it takes.
			// SetValue is deferred so that Save writes the value together with the new count.
			PrefInt prefInt = new PrefInt(this.key + this.m_prefs.Count, Pref.MergeType.Greater, 0, false);
			prefInt.SetValue(_content, true);
			this.m_prefs.Add(prefInt);
			if (!_deferred)
			{
				this.Save();
			}
			// Runs after Save, so the dirty mark lands on the entry whatever Save wrote for its
			// flag. The mark is persisted now unless _deferred.
			prefInt.SetDirty(true, _deferred);
		}
	}

	public void RemoveAt(int _index, bool _deferred)
	{
		// Later entries shift down in the list and take the key of their new index.
		this.m_prefs.RemoveAt(_index);
		for (int i = _index; i < this.m_prefs.Count; i++)
		{
			// Fresh entries are built because PrefInt keys are set only at construction. For
			// example, removing index 0 from [3,5,9] rewrites k0=5 and k1=9 and saves count 2.
			PrefInt prefInt = new PrefInt(this.key + i.ToString(), Pref.MergeType.Greater, 0, false);
			prefInt.SetValue(this.m_prefs[i].content, true);
			this.m_prefs[i] = prefInt;
		}
		this.deferred = true;
		if (!_deferred)
		{
			this.Save();
		}
		this.SetDirty(true, _deferred);
	}

	public override int Merge(object _value, bool _override = false)
	{
		Dictionary<string, object> server = (Dictionary<string, object>)_value;
		int result = 2;
		int serverCount = 0;
		if (this.merge == Pref.MergeType.Local)
		{
			// serverCount is still 0 here, so Local lists skip merging and return 2, the same as
			// the end of the method.
			return result + serverCount * 2;
		}
		object countValue = server[this.key + "_count"];
		if (countValue != null)
		{
			// Boxed numbers may arrive as long or int, and both are cast down to int.
			serverCount = ((!(countValue is long)) ? ((int)countValue) : ((int)((long)countValue)));
		}
		if (_override)
		{
			// With _override the server list replaces the local one instead of being unioned with
			// it.
			this.prefs.Clear();
		}
		// localOnly starts at the local count and drops by one for every server entry already present,
		// so a positive result means some local entries are missing on the server and the list is
		// marked dirty to upload them.
		int localOnly = this.prefs.Count;
		for (int i = 0; i < serverCount; i++)
		{
			object entry = server[this.key + i.ToString()];
			if (entry != null)
			{
				int serverValue = (!(entry is long)) ? ((int)entry) : ((int)((long)entry));
				bool found = false;
				for (int j = 0; j < this.prefs.Count; j++)
				{
					if (this.prefs[j].content == serverValue)
					{
						found = true;
						localOnly--;
					}
				}
				if (!found)
				{
					this.deferred = true;
					PrefInt prefInt = new PrefInt(this.key + this.m_prefs.Count, Pref.MergeType.Greater, 0, false);
					prefInt.SetValue(serverValue, true);
					this.m_prefs.Add(prefInt);
				}
			}
			else
			{
				// A null server entry marks the local entry at the same index dirty so it is sent
				// again.
				this.prefs[i].SetDirty(true, false);
			}
		}
		if (localOnly > 0)
		{
			this.SetDirty(true, false);
		}
		// Writes the count and any appended entries, which are deferred.
		this.Save();
		return result;
	}

	public void Clear()
	{
		for (int i = 0; i < this.prefs.Count; i++)
		{
			this.prefs[i].Erase();
		}
		this.m_prefs.Clear();
		// With the list emptied, Save writes a count of 0. Erase has already reset each entry.
		this.deferred = true;
		this.Save();
		this.SetDirty(true, false);
	}

	public bool Contains(int _content)
	{
		bool found = false;
		for (int i = 0; i < this.prefs.Count; i++)
		{
			// Scans the whole list with no early exit.
			found = (found || this.prefs[i].content == _content);
		}
		return found;
	}

	public void Remove(int _content)
	{
		int index = -1;
		for (int i = 0; i < this.prefs.Count; i++)
		{
			if (this.prefs[i].content == _content)
			{
				// Keeps the last matching index; with unique contents that is the only match.
				index = i;
			}
		}
		if (index >= 0)
		{
			this.RemoveAt(index, false);
		}
	}

	public override void Erase()
	{
		for (int i = 0; i < this.prefs.Count; i++)
		{
			this.prefs[i].Erase();
		}
		// Base Erase clears loaded, so the next prefs access rebuilds the list from storage.
		this.m_prefs = null;
		base.Erase();
	}
}

public class PrefInt : Pref
{
	public int defaultContent;

	private int m_content;

	/// <summary>
	/// Incremental only: the portion already stored as base under "base_"+key. m_content then holds
	/// the local delta on top of it.
	/// </summary>
	private int m_base;

	public PrefInt(string _key, Pref.MergeType _merge, int _default, bool _preload = false)
	{
		this.key = _key;
		this.checkedKey = false;
		this.loaded = false;
		this.defaultContent = _default;
		this.merge = _merge;
		if (_preload)
		{
			// Reading content forces the load from storage.
			int content = this.content;
		}
	}

	public int content
	{
		get
		{
			if (!this.loaded)
			{
				this.m_content = SecurePlayerPrefs.GetInt(this.key, this.defaultContent);
				if (this.merge == Pref.MergeType.Incremental)
				{
					this.m_base = SecurePlayerPrefs.GetInt("base_" + this.key, 0);
				}
				// Loads the stored dirty flag along with the value.
				this.GetDirty();
				this.loaded = true;
			}
			// Example: base 100 and delta 7 give content 107.
			return (this.merge != Pref.MergeType.Incremental) ? this.m_content : (this.m_content + this.m_base);
		}
	}

	public override void Uploaded()
	{
		// After an upload, the delta is folded into the base: base 100 with delta 7 becomes base
		// 107 with delta 0. The total is unchanged.
		if (this.merge == Pref.MergeType.Incremental && this.m_content != 0)
		{
			this.m_base += this.m_content;
			this.m_content = 0;
			SecurePlayerPrefs.SetInt("base_" + this.key, this.m_base);
			SecurePlayerPrefs.SetInt(this.key, this.m_content);
		}
	}

	public override void Save()
	{
		if (this.deferred)
		{
			this.deferred = false;
			// Writes the raw m_content, which is the delta for Incremental types, and then the
			// dirty flag.
			SecurePlayerPrefs.SetInt(this.key, this.m_content);
			this.SaveDirty();
		}
	}

	public override void UploadReq(Dictionary<string, object> _updater, string _path)
	{
		if (this.GetDirty())
		{
			_updater[_path + this.key] = this.content;
		}
	}

	public void SetValue(int _value, bool _deferred = false)
	{
		if (!this.loaded)
		{
			int content = this.content;
		}
		// Setting the current total is a no-op and leaves the deferred and dirty state untouched.
		if (_value != ((this.merge != Pref.MergeType.Incremental) ? this.m_content : (this.m_content + this.m_base)))
		{
			this.hasKey = true;
			this.checkedKey = true;
			// Incremental values are stored as a delta: with base 100, SetValue(120) stores 20.
			this.m_content = ((this.merge != Pref.MergeType.Incremental) ? _value : (_value - this.m_base));
			this.deferred = _deferred;
			// A deferred change is only marked for the next Save; the dirty mark is set here only
			// on an immediate write.
			if (!_deferred)
			{
				SecurePlayerPrefs.SetInt(this.key, this.m_content);
				this.SetDirty(true, _deferred);
			}
		}
	}

	public override string ToSaveString()
	{
		return this.key + "\n" + this.content + "\n";
	}

	public override int Merge(object _value, bool _override = false)
	{
		int serverValue = (!(_value is long)) ? ((int)_value) : ((int)((long)_value));
		if (_override || this.merge == Pref.MergeType.Server)
		{
			// An override on an Incremental int adopts the server total as the new base and drops
			// the local delta.
			if (this.merge == Pref.MergeType.Incremental)
			{
				this.m_base = serverValue;
				this.m_content = 0;
				SecurePlayerPrefs.SetInt("base_" + this.key, this.m_base);
				SecurePlayerPrefs.SetInt(this.key, this.m_content);
			}
			else
			{
				this.SetValue(serverValue, true);
			}
		}
		else if (this.merge == Pref.MergeType.Greater)
		{
			this.SetValue(Mathf.Max(this.content, serverValue), true);
		}
		else if (this.merge == Pref.MergeType.Lower)
		{
			this.SetValue(Mathf.Min(this.content, serverValue), true);
		}
		else if (this.merge == Pref.MergeType.SpecialUnlock)
		{
			// Both negative: keep the smaller value. Both positive: keep the larger. A positive
			// local value beats a negative server one, and a positive server value replaces a
			// negative local one. A zero on either side changes nothing. All of these writes
			// happen at once.
			if (this.content < 0 && serverValue < 0)
			{
				this.SetValue((this.content >= serverValue) ? serverValue : this.content, false);
			}
			else if (this.content > 0 && serverValue > 0)
			{
				this.SetValue((this.content <= serverValue) ? serverValue : this.content, false);
			}
			else if (this.content > 0 && serverValue < 0)
			{
				this.SetValue(this.content, false);
			}
			else if (this.content < 0 && serverValue > 0)
			{
				this.SetValue(serverValue, false);
			}
		}
		else if (this.merge == Pref.MergeType.Incremental)
		{
			if (!this.loaded)
			{
				int content = this.content;
			}
			// If the local save count is ahead, the local total is kept by folding the delta into
			// the base. Otherwise the server total plus the unsent delta becomes the base.
			// Example: server 50 with delta 5 gives base 55 and content 55.
			if (SaveCentral.saveCount.content > SaveCentral.saveCountServer.content)
			{
				this.m_base += this.m_content;
			}
			else if (SaveCentral.saveCount.content <= SaveCentral.saveCountServer.content)
			{
				this.m_base = serverValue + this.m_content;
			}
			if (this.m_base < 0)
			{
				this.m_base = 0;
			}
			this.m_content = 0;
			SecurePlayerPrefs.SetInt("base_" + this.key, this.m_base);
			SecurePlayerPrefs.SetInt(this.key, this.m_content);
		}
		else if (this.merge == Pref.MergeType.Local)
		{
			// A Local int takes the server value only when nothing was ever stored for its key.
			if (!this.HasKey())
			{
				this.SetValue(serverValue, true);
			}
		}
		// Marks the value dirty when the merged total differs from the server's, so the next
		// upload sends it.
		this.SetDirty(serverValue != ((this.merge != Pref.MergeType.Incremental) ? this.m_content : (this.m_content + this.m_base)), false);
		return 2;
	}

	public override void Erase()
	{
		if (this.merge == Pref.MergeType.Incremental)
		{
			this.m_base = 0;
		}
		// Save must run before content is read again for this reset to be written. A read first
		// reloads the stored value, because base Erase clears loaded.
		this.m_content = this.defaultContent;
		base.Erase();
	}
}
