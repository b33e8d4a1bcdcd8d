/*
 * Handles leaving a scene. Escape triggers the exit chosen by Num: 0 a fade to SceneName, 1 an
 * immediate load, 2 AdManager.ShowBead. Back plays a touch sound and fades to the title. Both
 * paths through Escape clear GameManager.Vs first.
 */
using UnityEngine;

public class BackManager : MonoBehaviour {


    //シーン番号
    [SerializeField]
    int Num;

    //各パターンでの遷移先のシーン名
    public string SceneName;

    void Start () {
	}

    void Update()
    {
        //Escか押したら戻る
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			// Clearing Vs keeps a finished versus session's flag from carrying into the next
			// scene.
			if( SingletonMonoBehaviour<GameManager>.Instance.Vs ){
				SingletonMonoBehaviour<GameManager>.Instance.Vs = false;
			}
            // GetKeyDown fires once per press, so holding Escape starts one exit, not one a frame.
            switch (Num)
            {
            case 0: SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel(SceneName, 0.5f); break;
            case 1: Application.LoadLevel(SceneName); break;
            case 2: AdManager.Instance.ShowBead(); break;
            }
        }
    }

    //タイトルに戻る
    public void Back()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch", 0);
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("TitleScene", 0.5f);
    }
}
