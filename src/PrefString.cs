/*
 * String preference read lazily from secure player prefs with a default value. It is written
 * immediately, or held until Save when deferred, and merged with a server value according to its
 * merge type.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefString : Pref
{
	public PrefString(string _key, Pref.MergeType _merge, string _default, bool _preload = false)
	{
		this.key = _key;
		this.checkedKey = false;
		this.loaded = false;
		this.defaultContent = _default;
		this.merge = _merge;
		if (_preload)
		{
			// Reading content forces the load now instead of on first use.
			string content = this.content;
		}
	}

	public string content
	{
		get
		{
			if (!this.loaded)
			{
				this.m_content = SecPlayerPrefs.SecurePlayerPrefs.GetString(this.key, this.defaultContent);
				this.loaded = true;
				this.GetDirty();
			}
			return this.m_content;
		}
	}

	public override void Save()
	{
		if (this.deferred)
		{
			this.deferred = false;
			SecPlayerPrefs.SecurePlayerPrefs.SetString(this.key, this.m_content);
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

	public void SetValue(string _value, bool _deferred = false)
	{
		if (!this.loaded)
		{
			string content = this.content;
		}
		// Setting an equal value writes nothing and leaves the dirty flags untouched.
		if (_value != this.m_content)
		{
			this.hasKey = true;
			this.checkedKey = true;
			this.m_content = _value;
			this.deferred = _deferred;
			if (!_deferred)
			{
				SecPlayerPrefs.SecurePlayerPrefs.SetString(this.key, this.m_content);
			}
			this.SetDirty(true, _deferred);
		}
	}

	public override string ToSaveString()
	{
		// Escaping keeps newlines in the value from breaking the key and value lines.
		return this.key + "\n" + WWW.EscapeURL(this.content) + "\n";
	}

	public override int Merge(object _value, bool _override = false)
	{
		// Override or a Server merge takes the server value, as does any merge type other than
		// Local. The value is stored deferred, for Save to write later.
		string serverValue = WWW.UnEscapeURL((string)_value);
		if (_override || this.merge == Pref.MergeType.Server)
		{
			this.SetValue(serverValue, true);
		}
		else
		{
			if (this.merge != Pref.MergeType.Local)
			{
				this.SetValue(serverValue, true);
			}
		}
		this.SetDirty(false, false);
		return 2;
	}

	public override void Erase()
	{
		this.m_content = this.defaultContent;
		base.Erase();
	}

	private string defaultContent;

	private string m_content;
}
