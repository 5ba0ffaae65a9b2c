/*
 * Groups a fixed number of PrefInt entries under one key, each stored as the key followed by its
 * index (key "a" with length 3 gives "a0", "a1", "a2"), and passes saving, uploading, dirty flags,
 * merging and erasing on to every element.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefIntArray : Pref 
{
    public PrefInt[] prefs;

    public PrefIntArray(string _key, MergeType _merge, int _default, int _length, bool _preload = false)
    {
        key = _key;
        prefs = new PrefInt[_length];
        for(int i = 0; i < _length; i++)
        {
            prefs[i] = new PrefInt(_key + i.ToString(), _merge, _default, _preload);
        }
    }

    public override void Save()
    {
        for(int i = 0; i < prefs.Length; i++)
        {
            prefs[i].Save();
        }
    }

    public override void UploadReq(Dictionary<string, object> _updater, string _path)
    {
        for(int i = 0; i < prefs.Length; i++)
        {
            // Elements upload under the array's key as a sub-path, so their entries nest below it.
            prefs[i].UploadReq(_updater, _path + key + "/");
        }
    }

    public override string ToSaveString()
    {
        // The header is the key and the element count on separate lines, followed by each
        // element's own save string in index order.
        string saveString = key + "\n" + prefs.Length + "\n";

        for(int i = 0; i < prefs.Length; i++)
        {
            saveString += prefs[i].ToSaveString();
        }

        return saveString;
    }

    public override bool GetDirty()
    {
        bool dirty = false;

        for(int i = 0; i < prefs.Length; i++)
        {
            if(prefs[i].GetDirty())
            {
                dirty = true;
                break;
            }
        }

        return dirty;
    }

    public override void SetDirty(bool _value, bool _deferred)
    {
        for(int i = 0; i < prefs.Length; i++)
        {
            prefs[i].SetDirty(_value, _deferred);       
        }
    }

    public override int Merge(object _value, bool _override = false)
    {
        Dictionary<string, object> _recPattern = (Dictionary<string, object>)_value;
        // The count starts at 2 and adds each element's Merge result, so three elements that each
        // return 1 give 5.
        int mergedValues = 2;

        for(int i = 0; i < prefs.Length; i++)
        {
            // The dictionary indexer throws KeyNotFoundException when an element's key is absent;
            // only a key present with a null value reaches the else branch.
            object v = _recPattern[key + i.ToString()];
            if(v != null)
            {
                mergedValues += prefs[i].Merge(v, _override);
            }
            else  
            {
                // A null remote value marks the element dirty right away, not deferred.
                prefs[i].SetDirty(true, false);            
            }
        }        

        return mergedValues;
    }

    public override void Erase()
    {
        for(int i = 0; i < prefs.Length; i++)
        {
            prefs[i].Erase();
        }
    }
}
