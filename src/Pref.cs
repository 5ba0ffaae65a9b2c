/*
 * Base class for a persisted setting addressed by key. It keeps lazy-load, existence-check and
 * deferred-write flags, and tracks a dirty flag stored separately in PlayerPrefs under key+"_mod".
 * Subclasses override Save, Merge, UploadReq and ToSaveString; the base versions do nothing or
 * return 2.
 */
using System.Collections.Generic;
using SecPlayerPrefs;
using UnityEngine;

public class Pref
{
	public enum MergeType
	{
		Greater,
		Incremental,
		Local,
		Lower,
		SpecialUnlock,
		Server,
		Highest
	}

	public string key;

	protected bool checkedKey;

	public bool hasKey;

	public bool modified;

	private bool modifiedLoaded;

	protected bool loaded;

	public Pref.MergeType merge;

	protected bool deferred;

	public virtual void Save()
	{
	}

	public bool HasKey()
	{
		// Checks storage once and then returns the cached answer until Erase clears checkedKey.
		if (!this.checkedKey)
		{
			this.hasKey = SecurePlayerPrefs.HasKey(this.key);
			this.checkedKey = true;
		}
		return this.hasKey;
	}

	public virtual void Uploaded()
	{
	}

	public virtual bool GetDirty()
	{
		if (!this.modifiedLoaded)
		{
			this.modified = (PlayerPrefs.GetInt(this.key + "_mod", 0) != 0);
		}
		return this.modified;
	}

	public virtual bool GetDirtyLight()
	{
		// Local and Server prefs are left out, even when modified.
		return this.GetDirty() && this.merge != Pref.MergeType.Local && this.merge != Pref.MergeType.Server;
	}

	public virtual void SaveDirty()
	{
		PlayerPrefs.SetInt(this.key + "_mod", (!this.modified) ? 0 : 1);
	}

	public virtual void UploadReq(Dictionary<string, object> _updater, string _path)
	{
	}

	public virtual void SetDirty(bool _value, bool _deferred)
	{
		// Only a change is written, and only when not deferred. Deferred flags are written later
		// by SaveDirty during Save.
		if (this.modified != _value)
		{
			this.modified = _value;
			if (!_deferred)
			{
				PlayerPrefs.SetInt(this.key + "_mod", (!_value) ? 0 : 1);
			}
		}
	}

	public virtual string ToSaveString()
	{
		return string.Empty;
	}

	public virtual int Merge(object _value, bool _override = false)
	{
		return 2;
	}

	public virtual void Erase()
	{
		this.checkedKey = false;
		this.loaded = false;
		// Marks the pref deferred so the next Save writes its reset state.
		this.deferred = true;
	}
}
