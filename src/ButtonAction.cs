/*
 * UI button handlers for the sound toggle, retry, help, return to title and resume. Start picks
 * the speaker sprite and the volume from the stored "BGM_VOLUME_KEY" value, and BGMVol flips both
 * based on that same stored value. Every handler plays the "touch" effect, and all but BGMVol set
 * Time.timeScale back to 1 so the next screen runs at normal speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAction : MonoBehaviour {

    public GameObject VolObj;
    public HelpPanel HpSc;

    Image VolImage;
    public Sprite[] volSp = new Sprite[2];

	// Use this for initialization
	void Start () {
        VolImage = VolObj.GetComponent<Image>();
        //音が出ていたら
        if (PlayerPrefs.GetFloat("BGM_VOLUME_KEY", 1f) == 1)
        {
            VolImage.sprite = volSp[0];

            AudioManager.Instance.ChangeVolume(1.0f, 1.0f);
        }
        else
        {
            VolImage.sprite = volSp[1];

            AudioManager.Instance.ChangeVolume(0.0f, 0.0f);
        }
    }


    public void BGMVol()
    {
        // Unlike Start, no default is passed, so a missing key reads as 0 and the first press
        // switches sound on.
        float Volume = PlayerPrefs.GetFloat("BGM_VOLUME_KEY");

        //音が出ていたら
        if (Volume == 1)
        {
            AudioManager.Instance.ChangeVolume(0.0f, 0.0f);
            VolImage.sprite = volSp[1];
        }
        else
        {
            AudioManager.Instance.ChangeVolume(1.0f, 1.0f);
            VolImage.sprite = volSp[0];
        }


        AudioManager.Instance.PlaySE("touch");
    }

    public void Retry()
    {
        //もう一度メインゲームを始める
        Define.BeforeSceneName = Application.loadedLevelName;
        Application.LoadLevel(Application.loadedLevelName);

        AudioManager.Instance.PlaySE("touch");
        Time.timeScale = 1.0f;
    }

    public void Help()
    {
        //ヘルプを表示する
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);
        HpSc.Ondisplay();


        AudioManager.Instance.PlaySE("touch");
        Time.timeScale = 1.0f;
    }

    public void StageSelectJump()
    {
        Define.BeforeSceneName = Application.loadedLevelName;
        //タイトルに戻る
        FadeManager.Instance.LoadLevel("TitleScene",0.5f);

        AudioManager.Instance.PlaySE("touch");

        Debug.Log("タイトルへ戻ります");

        Time.timeScale = 1.0f;
    }

    public void GameReStart()
    {

        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);
        AudioManager.Instance.PlaySE("touch");

        // The countdown object is found by name on each press. If its countdown has already
        // finished, the game resumes directly; otherwise the countdown is told to run.
        StartCount SC = GameObject.Find("Text_Start").GetComponent<StartCount>();

        if (SC.Fin)
        {
            GameManager.Instance.NowGame = true;
        }
        else
        {
            SC.IsPlay = true;

        }
        //リトライのオブジェクトを非表示
        gameObject.SetActive(false);
        Time.timeScale = 1.0f;
    }
}
