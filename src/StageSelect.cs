/*
 * Button handlers for the mode menu. Each records the current scene name, plays the touch sound,
 * starts a 0.5 s fade to the matching game scene, and sets GameManager's versus flag and player
 * count to 1, 2 or 4.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour
{

    /// <summary>
    /// Cleared by the first accepted press, so repeated taps during the fade start no second load;
    /// Start sets it again whenever the scene is reloaded.
    /// </summary>
    bool FirstFlg = true;         // ボタン入力フラグ

    //=================<< 初期化 >>=================
    void Start()
    {
        FirstFlg = true;
    }
    //===============<< 初期化ここまで >>===============

    public void Play1()
    {
        if (!FirstFlg)
        {
            return;
        }

        // Saved before the load so it can still be read after the scene changes.
        Define.BeforeSceneName = Application.loadedLevelName;

        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch");
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("GameScene", 0.5f);
        SingletonMonoBehaviour<GameManager>.Instance.VsMode = false;
        SingletonMonoBehaviour<GameManager>.Instance.PLayerNum = 1;

        FirstFlg = false;
    }

    public void Play2()
    {
        if (!FirstFlg)
        {
            return;
        }

        Define.BeforeSceneName = Application.loadedLevelName;

        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch");
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("GameScene2P", 0.5f);
        SingletonMonoBehaviour<GameManager>.Instance.VsMode = true;
        SingletonMonoBehaviour<GameManager>.Instance.PLayerNum = 2;

        FirstFlg = false;
    }

    public void Play4()
    {
        if (!FirstFlg)
        {
            return;
        }

        Define.BeforeSceneName = Application.loadedLevelName;

        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch");
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("GameScene4P", 0.5f);
        SingletonMonoBehaviour<GameManager>.Instance.VsMode = true;
        SingletonMonoBehaviour<GameManager>.Instance.PLayerNum = 4;

        FirstFlg = false;
    }
}
