// Stand-in for the Google Play and Game Center plug-ins. No service is reached: the connection is a state
// the game sets, and the boards, scores and achievements asked for are kept.
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
	public bool IsConnected;

	public void connect () { IsConnected = true; }
	public void disconnect () { IsConnected = false; }
	public static bool CheckState () { return instance.IsConnected; }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
	public int LeaderBoardsUIShown;
	public readonly List<string> LeaderBoardsShown = new List<string> ();
	public readonly List<KeyValuePair<string, long>> Scores = new List<KeyValuePair<string, long>> ();

	public void showLeaderBoardsUI () { LeaderBoardsUIShown++; }
	public void showLeaderBoardById (string id) { LeaderBoardsShown.Add (id); }
	public void submitScoreById (string id, long score) { Scores.Add (new KeyValuePair<string, long> (id, score)); }
}

public class GameCenterManager : Singleton<GameCenterManager>
{
	public bool Initialized;
	public int AchievementsShown;
	public readonly List<KeyValuePair<string, long>> Scores = new List<KeyValuePair<string, long>> ();
	public readonly List<string> Achievements = new List<string> ();

	public static void init () { instance.Initialized = true; }
	public static void showAchievements () { instance.AchievementsShown++; }
	public static void reportScore (long score, string id) { instance.Scores.Add (new KeyValuePair<string, long> (id, score)); }
	public static void registerAchievement (string id) { instance.Achievements.Add (id); }
}
