// Stand-in for the Firebase Realtime Database snapshot: the value found at a path of the local
// tree. Inner nodes are Dictionary<string, object>, whole numbers long; a missing path has a null
// Value and no children.
using System.Collections.Generic;

namespace Firebase.Database
{
	public sealed class DataSnapshot
	{
		public string Key { get; private set; }
		public object Value { get; private set; }

		internal DataSnapshot(string key, object value)
		{
			Key = key;
			Value = value;
		}

		public IEnumerable<DataSnapshot> Children
		{
			get
			{
				List<DataSnapshot> children = new List<DataSnapshot>();
				Dictionary<string, object> node = Value as Dictionary<string, object>;
				if (node != null)
				{
					List<string> keys = new List<string>(node.Keys);
					keys.Sort(System.StringComparer.Ordinal);
					foreach (string k in keys)
						children.Add(new DataSnapshot(k, node[k]));
				}
				return children;
			}
		}

		public bool HasChild(string path)
		{
			object node = Value;
			foreach (string key in LocalDatabase.Split(path))
			{
				Dictionary<string, object> inner = node as Dictionary<string, object>;
				if (inner == null || !inner.TryGetValue(key, out node))
					return false;
			}
			return node != null;
		}
	}
}
