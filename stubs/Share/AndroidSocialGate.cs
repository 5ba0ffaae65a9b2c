// Stand-in for the Android Native plug-in's share intent: records each text shared.
using System.Collections.Generic;

public static class AndroidSocialGate
{
	public class Share
	{
		public string caption;
		public string message;
		public string subject;
	}

	// Every share intent started, oldest first.
	public static readonly List<Share> shared = new List<Share>();

	public static void StartShareIntent(string caption, string message, string subject)
	{
		shared.Add(new Share { caption = caption, message = message, subject = subject });
	}
}
