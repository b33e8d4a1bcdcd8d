/*
 * A persistent singleton holding state shared across scenes. This covers whether a game is
 * running, versus flags, player count and type, the scenery stage, each player's alive flag and
 * stored movement directions. It also toggles a 5× time speed-up with the S key.
 */
using UnityEngine;

public class GameManager : SingletonMonoBehaviour<GameManager> {

    //ゲームがすでに始まっているどうか
    public bool NowGame;

    public bool VsMode;

    public int TimeZone;

    public int OneABestScore;

    public bool Vs;
    
    //プレイヤーの数
    public int PLayerNum = 1;

    public string Type = string.Empty;

    public bool StartScene;

    public bool ScreenOn;

	//虫が動く方向、プレイが終わってからでも使えるように保存しとく
	public int[] Move = new int[3];

	//生きているかどうか
	public bool[] Life = new bool[4];

    public void Awake()
    {
        // Later copies remove only the GameManager component, so the first instance's state is the
        // one that persists.
        if (this != SingletonMonoBehaviour<GameManager>.Instance)
        {
            Destroy(this);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }
	void Update () {

		//Sキー押したら早送り
		if( Input.GetKeyDown( KeyCode.S )){

			//等速だったら早送りにし、そうでなければ等速に戻す
			if ( Time.timeScale == 1.0f )
			{
				// Only an exact timeScale of 1 switches to 5. Any other value, such as 0 or 5, is
				// set back to 1.
				Time.timeScale = 5.0f;
			}
			else
			{
				Time.timeScale = 1.0f;
			}
		}
	}
}
