// Stand-in for the Firebase Realtime Database client: hands out references into the local tree
// (LocalDatabase), whatever database address was set on the app.
namespace Firebase.Database
{
	public sealed class FirebaseDatabase
	{
		static readonly FirebaseDatabase defaultInstance = new FirebaseDatabase();

		public static FirebaseDatabase DefaultInstance { get { return defaultInstance; } }

		FirebaseDatabase()
		{
		}

		public DatabaseReference RootReference { get { return new DatabaseReference(new string[0]); } }

		public DatabaseReference GetReference(string path)
		{
			return new DatabaseReference(LocalDatabase.Split(path));
		}
	}
}
