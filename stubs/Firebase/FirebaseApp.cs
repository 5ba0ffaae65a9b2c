// Stand-in for the Firebase SDK's app object: the one default app the other Firebase stand-ins
// belong to. The database address set on it is only kept, never contacted.
namespace Firebase
{
	public sealed class FirebaseApp
	{
		static readonly FirebaseApp defaultInstance = new FirebaseApp();

		public static FirebaseApp DefaultInstance { get { return defaultInstance; } }

		internal string databaseUrl;

		FirebaseApp()
		{
		}
	}
}
