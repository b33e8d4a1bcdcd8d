// Stand-in for the share plug-ins (the Android share intent and SocialConnector): keeps what was shared.
using System.Collections.Generic;
using UnityEngine;

public class AndroidSocialGate : Singleton<AndroidSocialGate>
{
	public readonly List<string> Shared = new List<string> ();

	public static void StartShareIntent (string caption, string message, string subject) {
		instance.Shared.Add (caption + "\n" + message);
	}
}

public class SocialConnector : Singleton<SocialConnector>
{
	public readonly List<string> Shared = new List<string> ();

	public static void Share (string text) { instance.Shared.Add (text); }
}
