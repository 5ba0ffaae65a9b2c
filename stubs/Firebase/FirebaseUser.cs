// Stand-in for the Firebase SDK's signed-in user: an anonymous local user.
namespace Firebase.Auth
{
	public sealed class FirebaseUser
	{
		public string UserId { get; private set; }
		public string DisplayName { get; private set; }

		internal FirebaseUser(string userId)
		{
			UserId = userId;
			DisplayName = string.Empty;
		}
	}
}
