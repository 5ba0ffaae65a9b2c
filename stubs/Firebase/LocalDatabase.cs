// Stand-in for the Firebase Realtime Database server: the whole tree kept in database.json
// (System.Text.Json) in a local folder, read and written on every request. The folder is
// LocalDatabase.DataFolder, or else the environment variable FIREBASE_DATABASE_DIR, or else
// "game-standins/firebase" under the user's local app data (the temp folder when there is
// none). Values are stored as the server stores them: whole numbers as long, other numbers as
// double, bool, string, and inner nodes; a null or empty node does not exist.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Firebase.Database
{
	public static class LocalDatabase
	{
		static readonly object gate = new object();
		static string dataFolder;

		public static string DataFolder
		{
			get
			{
				if (string.IsNullOrEmpty(dataFolder))
				{
					dataFolder = Environment.GetEnvironmentVariable("FIREBASE_DATABASE_DIR");
					if (string.IsNullOrEmpty(dataFolder))
					{
						string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
						if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
						dataFolder = Path.Combine(root, "game-standins", "firebase");
					}
				}
				return dataFolder;
			}
			set { dataFolder = value; }
		}

		static string FilePath { get { return Path.Combine(DataFolder, "database.json"); } }

		internal static string[] Split(string path)
		{
			return (path ?? string.Empty).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		}

		// The value at a path: a fresh copy, or null when nothing is there.
		internal static object Read(string[] path)
		{
			lock (gate)
			{
				object node = Load();
				foreach (string key in path)
				{
					Dictionary<string, object> inner = node as Dictionary<string, object>;
					if (inner == null || !inner.TryGetValue(key, out node))
						return null;
				}
				return node;
			}
		}

		// Sets every relative path of the update below the base path (null deletes), all at once.
		internal static void Update(string[] basePath, IDictionary<string, object> updates)
		{
			lock (gate)
			{
				Dictionary<string, object> root = Load();
				foreach (KeyValuePair<string, object> update in updates)
				{
					List<string> path = new List<string>(basePath);
					path.AddRange(Split(update.Key));
					object value = Normalize(update.Value);
					if (path.Count == 0) root = value as Dictionary<string, object> ?? new Dictionary<string, object>();
					else Set(root, path, 0, value);
				}
				Directory.CreateDirectory(DataFolder);
				File.WriteAllText(FilePath, JsonSerializer.Serialize(root));
			}
		}

		static void Set(Dictionary<string, object> node, List<string> path, int index, object value)
		{
			string key = path[index];
			if (index == path.Count - 1)
			{
				if (value == null) node.Remove(key);
				else node[key] = value;
				return;
			}
			object child;
			Dictionary<string, object> inner = node.TryGetValue(key, out child) ? child as Dictionary<string, object> : null;
			if (inner == null)
			{
				if (value == null) return;
				inner = new Dictionary<string, object>();
				node[key] = inner;
			}
			Set(inner, path, index + 1, value);
			if (inner.Count == 0) node.Remove(key);
		}

		static object Normalize(object value)
		{
			if (value == null || value is string || value is bool) return value;
			if (value is int || value is long || value is short || value is sbyte || value is byte || value is ushort || value is uint)
				return Convert.ToInt64(value);
			if (value is float || value is double || value is decimal || value is ulong)
			{
				double d = Convert.ToDouble(value);
				if (Math.Floor(d) == d && d >= long.MinValue && d < long.MaxValue) return (long)d;
				return d;
			}
			IDictionary<string, object> generic = value as IDictionary<string, object>;
			IDictionary plain = value as IDictionary;
			if (generic != null || plain != null)
			{
				Dictionary<string, object> node = new Dictionary<string, object>();
				if (generic != null)
				{
					foreach (KeyValuePair<string, object> entry in generic)
						AddNormalized(node, entry.Key, entry.Value);
				}
				else
				{
					foreach (DictionaryEntry entry in plain)
						AddNormalized(node, Convert.ToString(entry.Key), entry.Value);
				}
				return node.Count == 0 ? null : node;
			}
			throw new ArgumentException("The database cannot store a value of type " + value.GetType().Name);
		}

		static void AddNormalized(Dictionary<string, object> node, string key, object value)
		{
			object v = Normalize(value);
			if (v != null) node[key] = v;
		}

		static Dictionary<string, object> Load()
		{
			if (!File.Exists(FilePath)) return new Dictionary<string, object>();
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
			{
				Dictionary<string, object> root = FromJson(doc.RootElement) as Dictionary<string, object>;
				return root ?? new Dictionary<string, object>();
			}
		}

		static object FromJson(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> node = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						object v = FromJson(p.Value);
						if (v != null) node[p.Name] = v;
					}
					return node;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (e.TryGetInt64(out l)) return l;
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
