// Stand-in for the Account System plug-in's login call: asks the local account server
// (AS_Server) and answers one frame later with the account id or an "Error: ..." message.
using System;
using System.Collections;

public static class AS_Login
{
	public static IEnumerator TryToLogin(string username, string password, Action<string> callback)
	{
		yield return null;
		callback(AS_Server.Login(username, password));
	}
}
