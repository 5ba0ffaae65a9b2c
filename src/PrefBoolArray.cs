/*
 * A boolean preference array stored as one PrefBool per element, keyed as key plus index (for
 * example, "k0", "k1"). Save, upload, dirty tracking, merge and erase each fan out over the
 * children in index order.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefBoolArray : Pref
{
	public PrefBool[] prefs;

	public PrefBoolArray (string _key, MergeType _merge, bool _default, int _length, bool _preload = false)
	{
		key = _key;
		prefs = new PrefBool[_length];
		for (int i = 0; i < _length; i++) {
			prefs [i] = new PrefBool (_key + i, _merge, _default, _preload);
		}
	}

	public override void Save ()
	{
		for (int i = 0; i < prefs.Length; i++) {
			prefs [i].Save ();
		}
	}

	public override void UploadReq (Dictionary<string,object> _updater, string _path)
	{
		for (int i = 0; i < prefs.Length; i++) {
			// Children are uploaded under a sub-path ending in this array's key and "/".
			prefs [i].UploadReq (_updater, _path + key + "/");
		}
	}

	public override string ToSaveString ()
	{
		// Header is the key and the element count on separate lines, followed by each child's own
		// save string.
		string final = key + "\n" + prefs.Length + "\n";
		for (int i = 0; i < prefs.Length; i++) {
			final += prefs [i].ToSaveString ();
		}
		return final;
	}
	
	public override bool GetDirty ()
	{
		for (int i = 0; i < prefs.Length; i++) {
			if (prefs [i].GetDirty ()) {
				return true;
			}
		}
		return false;
	}
	
	public override void SetDirty (bool _value, bool _deferred)
	{
		for (int i = 0; i < prefs.Length; i++) {
			prefs [i].SetDirty (_value, _deferred);
		}
	}

	public override int Merge (object _value, bool _override = false)
	{
		// _value must be a dictionary keyed by key plus index. The result starts at 2 and adds
		// each merged child's return value. A child whose value is null is not merged and is
		// marked dirty instead.
		Dictionary<string,object> v = (Dictionary <string,object>)_value;
		int u = 2;
		for (int i = 0; i < prefs.Length; i++) {
			object child = v [key + i];
			if (child != null) {
				u += prefs [i].Merge (child, _override);
			} else {
				prefs [i].SetDirty (true, false);
			}
		}
		return u;
	}

	public override void Erase ()
	{
		for (int i = 0; i < prefs.Length; i++) {
			prefs [i].Erase ();
		}
	}
}
