/*
 * Reports achievements and leaderboard scores and opens their screens, kept alive as one instance
 * across scenes. Awake initialises GameCenterManager once. The show calls go through Google Play
 * only when GooglePlayConnection reports a connection, while score submits go to both
 * GameCenterManager and Google Play without that check. Achievements are reported either by index
 * into a fixed id table or by raw name. A static helper turns the Android ids resource file into
 * quoted, comma-terminated lines.
 */
using UnityEngine;
using System;
using System.IO;


public class GameCenterManagerCustom : MonoBehaviour {
    private static GameCenterManagerCustom instance_ = null;

    /// <summary>
    /// Split delimiter for OutPutAchievementString: splitting an XML line on double quotes isolates
    /// the attribute values.
    /// </summary>
    private static string[] KUGIRI_STR = {"\""};
    private static string[] CHECK_STRING;
    //アチーブメントのIDを登録
    private string[] ACHIEVEMENT_ID = 
    {
        "strikegate.Get.9.mission.stars",//0
		"strikegate.Get.18.mission.stars",
		"strikegate.Get.27.mission.stars",

		"strikegate.Get.36.mission.stars",
		"strikegate.Get.45.mission.stars",
		"strikegate.Get.54.mission.stars",
		"strikegate.Get.63.mission.stars",
		"strikegate.Get.72.mission.stars",
		"strikegate.Get.81.mission.stars",
		"strikegate.Get.90.mission.stars",

		"strikegate.Get.99.mission.stars",//10
		"strikegate.Get.108.mission.stars",
		"strikegate.Get.117.mission.stars",
		"strikegate.Get.126.mission.stars",
		"strikegate.Get.135.mission.stars",
		"strikegate.Get.144.mission.stars",
		"strikegate.Get.153.mission.stars",
		"strikegate.Get.162.mission.stars",
		"strikegate.Get.171.mission.stars",
		"strikegate.Get.180.mission.stars",

		"strikegate.Get.189.mission.stars",//20
		"strikegate.Get.198.mission.stars",
		"strikegate.Get.207.mission.stars",
		"strikegate.Get.216.mission.stars",
		"strikegate.Get.225.mission.stars",
		"strikegate.Get.234.mission.stars",
		"strikegate.Get.243.mission.stars",
		"strikegate.Get.252.mission.stars",
		"strikegate.Get.261.mission.stars",

		"strikegate.Get.270.mission.stars",//29

		"strikegate.Play.5.missions",//30	//累計
		"strikegate.Play.10.missions",
		"strikegate.Play.15.missions",

		"strikegate.Play.20.missions",
		"strikegate.Play.30.missions",
		"strikegate.Play.40.missions",
		"strikegate.Play.50.missions",
		"strikegate.Play.60.missions",
		"strikegate.Play.70.missions",
		"strikegate.Play.80.missions",
		"strikegate.Play.90.missions",


		"strikegate.Play.100.missions",//41
		"strikegate.Play.120.missions",
		"strikegate.Play.140.missions",
		"strikegate.Play.160.missions",

		"strikegate.Play.180.missions",//45
		"strikegate.Play.200.missions",
		"strikegate.Play.250.missions",
		"strikegate.Play.300.missions",
		"strikegate.Play.350.missions",
		"strikegate.Play.400.missions",
		"strikegate.Play.450.missions",
		"strikegate.Play.500.missions",
		"strikegate.Play.600.missions",
		"strikegate.Play.700.missions",
		"strikegate.Play.800.missions",
		"strikegate.Play.900.missions",
		"strikegate.Play.1000.missions",	

		"strikegate.Clear.3.endless",//58
		"strikegate.Clear.5.endless",
		"strikegate.Clear.7.endless",

		"strikegate.Clear.10.endless",
		"strikegate.Clear.15.endless",
		"strikegate.Clear.20.endless",
		"strikegate.Clear.25.endless",
		"strikegate.Clear.30.endless",
		"strikegate.Clear.35.endless",
		"strikegate.Clear.40.endless",
		"strikegate.Clear.45.endless",
		"strikegate.Clear.50.endless",
		"strikegate.Clear.55.endless",
		"strikegate.Clear.60.endless",
		"strikegate.Clear.65.endless",
		"strikegate.Clear.70.endless",
		"strikegate.Clear.75.endless",
		"strikegate.Clear.80.endless",
		"strikegate.Clear.85.endless",
		"strikegate.Clear.90.endless",
		"strikegate.Clear.95.endless",
		"strikegate.Clear.100.endless",//79
		



    };

    /// <summary>
    /// Per-platform leaderboard id arrays, both indexed with the same _idIndex.
    /// </summary>
    public string[] ANDROID_LEADERBOARD_ID;
    public string[] IOS_LEADERBOARD_ID;

    // Use this for initialization
    void Awake()
    {

        if (null == instance_)
        {
            instance_ = this;
			GameCenterManager.init();
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }        
    }

    void Start()
    {

        // Compares the name of the SystemLanguage enum: 0 for Japanese, 1 for any other language.
        if (Application.systemLanguage.ToString().Equals("Japanese"))
            mLanguage = 0;
        else
            mLanguage = 1;
    }

    public static GameCenterManagerCustom instance
    {
        get
        {
            return instance_;
        }
    }

    public void Connect()
    {
		Singleton<GooglePlayConnection>.instance.connect();


    }

    public void DisConnect()
    {
		Singleton<GooglePlayConnection>.instance.disconnect();

    }

    public bool IsConnect()
    {
		return GooglePlayConnection.CheckState();
    }

    public void ShowAchivement()
    {
        // When not connected, nothing is shown.
        if (IsConnect())
        {
            GameCenterManager.showAchievements();
        }
        else
        {
        }
    }

	public void ShowLeaderBoard()
    {
        if (IsConnect())
        {
			Singleton<GooglePlayManager>.instance.showLeaderBoardsUI();
        }
        else
        {
        }
    }
	public void ShowLeaderBoard(int _idIndex)
	{
		if (IsConnect())
		{
			// The index is used directly, so it must lie within ANDROID_LEADERBOARD_ID.
			Singleton<GooglePlayManager>.instance.showLeaderBoardById(ANDROID_LEADERBOARD_ID[_idIndex]);
		}
		else
		{
		}
	}

	public void SubmitLeaderBoard(int _idIndex,int _score)		//LeaderBoard送信
	{
		
		// Each platform is checked separately: an index past one array's length only skips that
		// platform and logs, while the other platform still receives the score.
		if ( _idIndex < IOS_LEADERBOARD_ID.Length) GameCenterManager.reportScore (_score,IOS_LEADERBOARD_ID[_idIndex]);
		else Debug.Log ("Nothing LeaderBoard");

		if ( _idIndex < ANDROID_LEADERBOARD_ID.Length) Singleton<GooglePlayManager>.instance.submitScoreById(ANDROID_LEADERBOARD_ID[_idIndex], _score);				
		else Debug.Log ("Nothing LeaderBoard");
		

    }

    public void ReportAchievement(int _idIndex)        //アチーブメントデータ送信
    {
        // Index layout: 0 to 29 are star totals in steps of 9 (9 to 270), 30 to 57 are cumulative
        // mission plays (5 to 1000), and 58 to 79 are endless clears (3 to 100); an index of 80 or
        // more only logs.
        if ( _idIndex < ACHIEVEMENT_ID.Length) GameCenterManager.registerAchievement( ACHIEVEMENT_ID[_idIndex]);       
		else Debug.Log ("Nothing Achievement");

    }

    public void ReportAchievement(string _achievementName)        //アチーブメントデータ文字列で送信
    {
        // The name is passed through unchecked, bypassing the index table.
        GameCenterManager.registerAchievement(_achievementName);
        
    }



   private int mLanguage;


    //汎用
    public static void OutPutAchievementString()
    {
        // Reads the Android ids resource under the project's data path and rewrites
        // achievementdata.txt beside the manager scripts.
        string _checkPath = Application.dataPath + "/Plugins/Android/res/values/ids.xml";

        string[] _readText = File.ReadAllText(_checkPath).Split('\n');

        _checkPath = Application.dataPath + "/Manager/GoogleManager/achievementdata.txt";
        StreamWriter _writer = new StreamWriter(_checkPath);

        for (int i = 0; i < _readText.Length; ++i)
        {


            // Splits on double quotes with empty pieces removed: a line like <string
            // name="achievement_a">x</string> yields a middle piece achievement_a, which is
            // written as "achievement_a",. Any piece that contains achievement_ is written, so a
            // value containing it would be written too.
            showText = _readText[i].Split(KUGIRI_STR, StringSplitOptions.RemoveEmptyEntries);

            
            for (int j = 0; j < showText.Length; ++j)
            {
                if (showText[j].IndexOf("achievement_") >= 0)
                {
                    _writer.WriteLine("\"" + showText[j] + "\",");
                }
            }
            
        }

        _writer.Flush();
        _writer.Close();

    }
    /// <summary>
    /// Static scratch buffer that OutPutAchievementString reuses for each line.
    /// </summary>
    private static string[] showText;


}
