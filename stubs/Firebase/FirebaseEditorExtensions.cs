// Stand-in for the Firebase SDK's editor helper: records the database address on the app. The
// address is never contacted; the database stand-in keeps its tree in a local folder
// (Firebase.Database.LocalDatabase.DataFolder).
namespace Firebase.Unity.Editor
{
	public static class FirebaseEditorExtensions
	{
		public static void SetEditorDatabaseUrl(this FirebaseApp app, string url)
		{
			app.databaseUrl = url;
		}
	}
}
