using System.Collections.Generic;
using SecPlayerPrefs;

/// <summary>
/// A bool setting, stored as an int (1 or 0) because the secure store has no bool entries.
/// </summary>
public class PrefBool : Pref
{
	public bool defaultContent;

	private bool m_content;

	public PrefBool(string _key, Pref.MergeType _merge, bool _default, bool _preload = false)
	{
		this.key = _key;
		this.checkedKey = false;
		this.loaded = false;
		this.defaultContent = _default;
		this.merge = _merge;
		if (_preload)
		{
			bool content = this.content;
		}
	}

	public bool content
	{
		get
		{
			if (!this.loaded)
			{
				this.m_content = (SecurePlayerPrefs.GetInt(this.key, (!this.defaultContent) ? 0 : 1) != 0);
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
			SecurePlayerPrefs.SetInt(this.key, (!this.m_content) ? 0 : 1);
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

	public void SetValue(bool _value, bool _deferred = false)
	{
		if (!this.loaded)
		{
			bool content = this.content;
		}
		if (_value != this.m_content)
		{
			this.hasKey = true;
			this.checkedKey = true;
			this.m_content = _value;
			// Deferred values stay in memory until Save writes them.
			this.deferred = _deferred;
			if (!_deferred)
			{
				SecurePlayerPrefs.SetInt(this.key, (!this.m_content) ? 0 : 1);
			}
			this.SetDirty(true, _deferred);
		}
	}

	/// <summary>
	/// The server sends a bool. Greater keeps true from either side; Local takes the server's only
	/// when nothing is stored here.
	/// </summary>
	public override int Merge(object _value, bool _override = false)
	{
		bool serverValue = (bool)_value;
		if (_override)
		{
			this.SetValue(serverValue, true);
		}
		else if (this.merge == Pref.MergeType.Greater)
		{
			this.SetValue(this.content || serverValue, true);
		}
		else if (this.merge == Pref.MergeType.Local)
		{
			if (!this.HasKey())
			{
				this.SetValue(serverValue, true);
			}
		}
		// Uploaded again only when the merged result differs from what the server sent.
		this.SetDirty(serverValue != this.content, false);
		return 2;
	}
}
