// Stand-in for the Account System plug-in's account calls (registration form, register,
// download, upload): each asks the local account server (AS_Server) and calls back once, one
// frame later. The last argument (a server address in the plug-in) is ignored: the server's
// folder comes from AS_Server.DataFolder.
using System;
using System.Collections;

public static class AS_MySQLFieldMethods
{
	public static void TryToDownloadRegistrationForm(AS_AccountInfo account, Action<string> callback, string hostUrl)
	{
		Later(() => AS_Server.RegistrationForm(account), callback);
	}

	public static void TryToRegister(AS_AccountInfo account, Action<string> callback, string hostUrl)
	{
		Later(() => AS_Server.Register(account), callback);
	}

	public static void TryToDownload(AS_AccountInfo account, int id, Action<string> callback, string hostUrl)
	{
		Later(() => AS_Server.Download(account, id), callback);
	}

	public static void TryToUpload(AS_AccountInfo account, int id, Action<string> callback, string hostUrl)
	{
		Later(() => AS_Server.Upload(account, id), callback);
	}

	static void Later(Func<string> request, Action<string> callback)
	{
		AS_CoroutineCaller caller = AS_CoroutineCaller.Create();
		caller.StartCoroutine(Answer(caller, request, callback));
	}

	static IEnumerator Answer(AS_CoroutineCaller caller, Func<string> request, Action<string> callback)
	{
		yield return null;
		string answer = request();
		AS_Methods.Destroy(caller);
		callback(answer);
	}
}
