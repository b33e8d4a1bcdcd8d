/*
 * Title screen button handlers for the help panel, a store page, sharing a localized message and
 * starting the game. Each plays the touch sound; help and start also save the current scene name
 * to Define.BeforeSceneName.
 */
using UnityEngine;

public class SceneJump : MonoBehaviour
{
    public HelpPanel HpSc;


    //シーン遷移を管理する。
    [SerializeField]
    int Select;

    //====================<< 処理 >>=================
    // Help確認ボタン
    public void Button_Help()
    {
        // Ignored while the help panel is already showing, so the banner switch and sound do not
        // repeat.
        if (HpSc.IsDisplay)
        {
            return;
        }

        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM_LEFT, false);
        HpSc.Ondisplay();
        Define.BeforeSceneName = Application.loadedLevelName;
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch");
        // Clears GameManager's StartScene flag when help is opened from here.
        SingletonMonoBehaviour<GameManager>.Instance.StartScene = false;
    }

    // Satboxショートカットボタン
    public void Button_Lormerio()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch");
        // Opens a fixed store URL outside the app.
        Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789");
    }

	// ソーシャルコネクトボタン
	public void Button_SocialConnect()
	{
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch");

        string shareText;

        // シェア情報を言語で切り替える
        if (!Define.IsEnglishLanguage())
        {
            // 日本語
            shareText = "腹ペコカメレオンのランチタイム！" + System.Environment.NewLine
                      + "簡単操作でハエや蚊をいっぱい食べさせよう！" + System.Environment.NewLine
                      + System.Environment.NewLine
                      + "https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.chameleonlunch";
        }
        else
        {
            // それ以外（英語）
            shareText = "Hungry chameleon of lunch time!" + System.Environment.NewLine
                      + "Let's feed a lot of fly and mosquitoes by simple operation!" + System.Environment.NewLine
                      + System.Environment.NewLine
                      + "https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.chameleonlunch";
        }

        // The whole message, link included, is passed as one string.
        SocialConnector.Share(shareText);
    }

    //ゲームスタート
    public void Button_Start()
    {
        Define.BeforeSceneName = Application.loadedLevelName;
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("SelectScene", 0.5f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch");
    }
}
