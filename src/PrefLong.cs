/*
 * Long setting stored through SecurePlayerPrefs and loaded lazily on the first read of content.
 * Under Incremental merging the visible value is a stored base plus a local delta: SetValue stores
 * only the delta, Uploaded folds the delta into the base, and Merge rebuilds the base from save
 * counts. Other policies keep a single value, which Merge replaces with the server value, the
 * highest, the lower, or the incoming value only when no local key exists. Save writes deferred
 * values, and UploadReq adds dirty values under the given path.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefLong : Pref {
	public long defaultContent;
	long m_content;
	long m_base;

	public PrefLong(string _key, MergeType _merge, long _default, bool _preload = false){
		key = _key;
		checkedKey = false;
		loaded = false;
		defaultContent = _default;
		merge = _merge;

		if(_preload){
			// Reading content loads the value now instead of on first use.
			long i = content;
		}
	}

	public long content {
		get{
			if(!loaded){
				m_content = SecPlayerPrefs.SecurePlayerPrefs.GetLong(key, defaultContent);
				// Incremental prefs keep their base under "base_" plus the key.
				if(merge == MergeType.Incremental) m_base = SecPlayerPrefs.SecurePlayerPrefs.GetLong("base_"+key, 0);
				loaded = true;
				GetDirty();
			}
			return merge == MergeType.Incremental ? m_content + m_base : m_content;
		}
	}

	public override void Save(){
		if(deferred){
			deferred = false;

			SecPlayerPrefs.SecurePlayerPrefs.SetLong(key, m_content);
			SaveDirty();
		}
	}

	public override void Uploaded(){
		if(merge == MergeType.Incremental && m_content != 0){
			m_base += m_content;
			m_content = 0;

			SecPlayerPrefs.SecurePlayerPrefs.SetLong("base_"+key, m_base);
			SecPlayerPrefs.SecurePlayerPrefs.SetLong(key, m_content);
		}
	}

	public override void UploadReq(Dictionary<string, object> _updater, string _path){
		if(GetDirty()) _updater[_path+key] = content;
	}

	public void SetValue(long _value, bool _deferred = false){
		if(!loaded) {
			long q = content;//loadcontent
		}

		// Nothing is written when the requested total equals the current one, so unchanged values
		// are not marked dirty.
		if(_value != (merge == MergeType.Incremental ? (m_content+m_base) : m_content)){
			hasKey = true;
			checkedKey = true;

			// Incremental stores the delta above the base: with base 100, a value of 130 stores
			// 30.
			m_content = merge == MergeType.Incremental ? (_value - m_base) : _value;

			deferred = _deferred;
			// A deferred value stays in memory until Save writes it.
			if(!_deferred) SecPlayerPrefs.SecurePlayerPrefs.SetLong(key, m_content);
			SetDirty(true, _deferred);
		}
	}

	public override string ToSaveString(){
		return key+"\n"+content+"\n";
	}

	public override int Merge(object _value, bool _override = false){
		long intValue = (long) _value;
		// Override or the Server policy takes the incoming value; for Incremental, it becomes the
		// new base and the delta becomes zero.
		if(_override || merge == MergeType.Server){
			if(merge == MergeType.Incremental){
				m_base = intValue;
				m_content = 0;
				SecPlayerPrefs.SecurePlayerPrefs.SetLong("base_"+key, m_base);
				SecPlayerPrefs.SecurePlayerPrefs.SetLong(key, m_content);
			} else {
				SetValue(intValue, true);
			}
		} else if(merge == MergeType.Highest){
			long highest = content < intValue ? intValue : content;
			SetValue(highest, true);
		} else if(merge == MergeType.Lower){
			long lower = content > intValue ? intValue : content;
			SetValue(lower, true);
		} else if(merge == MergeType.Incremental){
			if(!loaded) {
				long q = content;//loadcontent
			}

			// If the local save count is ahead, the delta is folded into the local base. Otherwise
			// the base becomes the server value plus the delta: server 50 with delta 7 gives base
			// 57.
			if(SaveCentral.saveCount.content > SaveCentral.saveCountServer.content){
				m_base += m_content;
			} else if(SaveCentral.saveCount.content <= SaveCentral.saveCountServer.content){
				m_base = intValue + m_content;
			}

			m_content = 0;

			// A negative base is clamped to zero.
			if(m_base < 0){
				m_base = 0;
			}

			SecPlayerPrefs.SecurePlayerPrefs.SetLong("base_"+key, m_base);
			SecPlayerPrefs.SecurePlayerPrefs.SetLong(key, m_content);
		} else if(merge == MergeType.Local){
			if(!HasKey()) SetValue(intValue, true);
		}

		// The pref is dirty when the merged value differs from the incoming one, so the result can
		// be uploaded.
		SetDirty(intValue != (merge == MergeType.Incremental ? m_content+m_base : m_content), false);

		return 2;
	}

	public override void Erase(){
		if(merge == MergeType.Incremental) m_base = 0;
		m_content = defaultContent;
		base.Erase();
	}
}
