// Stand-in for Firebase Auth (sign-in service): anonymous sign-in answers a local user whose id is
// made once and kept in this install's PlayerPrefs, so it stays the same across starts. The task
// is already complete when returned.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Auth
{
	public sealed class FirebaseAuth
	{
		const string userIdKey = "firebase_auth_anonymous_uid";
		static readonly FirebaseAuth defaultInstance = new FirebaseAuth();
		static readonly object gate = new object();

		public static FirebaseAuth DefaultInstance { get { return defaultInstance; } }

		FirebaseAuth()
		{
		}

		public Task<FirebaseUser> SignInAnonymouslyAsync()
		{
			string id;
			lock (gate)
			{
				id = PlayerPrefs.HasKey(userIdKey) ? PlayerPrefs.GetString(userIdKey, null) : null;
				if (string.IsNullOrEmpty(id))
				{
					id = Guid.NewGuid().ToString("N");
					PlayerPrefs.SetString(userIdKey, id);
				}
			}
			return Task.FromResult(new FirebaseUser(id));
		}
	}
}
