// Stand-in for Firebase Remote Config (remote settings): answers the defaults the game sets.
// There is no remote source: a fetch succeeds at once and brings no new values.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
	public static class FirebaseRemoteConfig
	{
		static readonly object gate = new object();
		static readonly Dictionary<string, object> defaults = new Dictionary<string, object>();
		static readonly ConfigInfo info = new ConfigInfo();
		static bool fetched;

		public static void SetDefaults(IDictionary<string, object> values)
		{
			lock (gate)
			{
				defaults.Clear();
				foreach (KeyValuePair<string, object> kv in values)
					defaults[kv.Key] = kv.Value;
			}
		}

		public static IEnumerable<string> Keys
		{
			get
			{
				lock (gate) return new List<string>(defaults.Keys);
			}
		}

		public static ConfigValue GetValue(string key)
		{
			object value;
			lock (gate) defaults.TryGetValue(key, out value);
			return new ConfigValue(value);
		}

		public static ConfigInfo Info { get { return info; } }

		public static Task FetchAsync(TimeSpan cacheExpiration)
		{
			lock (gate)
			{
				fetched = true;
				info.LastFetchStatus = LastFetchStatus.Success;
			}
			return Task.CompletedTask;
		}

		// True when a fetched set was waiting to be made active.
		public static bool ActivateFetched()
		{
			lock (gate)
			{
				bool was = fetched;
				fetched = false;
				return was;
			}
		}
	}
}
