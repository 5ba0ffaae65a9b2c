// Stand-in for the Firebase Realtime Database reference: a path in the local tree
// (LocalDatabase). Reads and writes are done at once; the returned tasks are already complete
// (faulted when the store fails).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Firebase.Database
{
	public sealed class DatabaseReference
	{
		const string pushChars = "-0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ_abcdefghijklmnopqrstuvwxyz";

		readonly string[] path;

		internal DatabaseReference(string[] path)
		{
			this.path = path;
		}

		public string Key { get { return path.Length == 0 ? null : path[path.Length - 1]; } }

		public DatabaseReference Child(string pathString)
		{
			List<string> p = new List<string>(path);
			p.AddRange(LocalDatabase.Split(pathString));
			return new DatabaseReference(p.ToArray());
		}

		// A new child with a unique key: 8 characters of the time in milliseconds, then 12 random
		// ones, from the same 64 characters the server uses, so keys sort by creation time.
		public DatabaseReference Push()
		{
			char[] key = new char[20];
			long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			for (int i = 7; i >= 0; i--)
			{
				key[i] = pushChars[(int)(now % 64)];
				now /= 64;
			}
			for (int i = 8; i < 20; i++)
				key[i] = pushChars[RandomNumberGenerator.GetInt32(64)];
			return Child(new string(key));
		}

		public Task<DataSnapshot> GetValueAsync()
		{
			try
			{
				return Task.FromResult(new DataSnapshot(Key, LocalDatabase.Read(path)));
			}
			catch (Exception e)
			{
				return Task.FromException<DataSnapshot>(e);
			}
		}

		public Task UpdateChildrenAsync(IDictionary<string, object> update)
		{
			try
			{
				LocalDatabase.Update(path, update);
				return Task.CompletedTask;
			}
			catch (Exception e)
			{
				return Task.FromException(e);
			}
		}
	}
}
