/*
 * A persistent fader that survives scene loads. LoadLevel starts one transition at a time.
 * TransScene ramps fadeAlpha from 0 to 1 over interval seconds, loads the scene, then ramps back
 * to 0. OnGUI draws a full-screen texture tinted black at fadeAlpha while isFading is set. The
 * scene names are constants for callers.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeManager : SingletonMonoBehaviour<FadeManager> {

    public const string SCENE_TITLE    = "TitleScene";
    public const string SCENE_GAME     = "GameScene";
    public const string SCENE_GAME2P    = "GameScene2P";
    public const string SCENE_GAME4P    = "GameScene4P";
    public const string SCENE_HELP     = "HelpScene";
    public const string SCENE_SELECT   = "SelectScene";

    private Texture2D blackTexture;
//真っ暗になる状態
    private float     fadeAlpha;
    private bool      isFading;
    public bool NowFade;

    public void Awake()
    {
        // The first instance found by the singleton lookup wins. Later copies remove only their
        // FadeManager component and keep their GameObject.
        if (this != SingletonMonoBehaviour<FadeManager>.Instance)
        {
            Destroy(this);
            return;
        }
//今のシーンから２度と破壊されない設定
        DontDestroyOnLoad(gameObject);

    //真っ暗にする動作
        blackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
        blackTexture.ReadPixels(new Rect(0, 0, 32, 32), 0, 0, false);
        // The texture's own pixels do not affect the overlay's colour, because OnGUI tints it with
        // zero RGB, which draws every pixel black.
        blackTexture.SetPixel(0, 0, Color.white);
        blackTexture.Apply();
    }

    public void OnGUI()
    {
        if (!isFading) return;

        // GUI.color tints the texture. With RGB at 0, only alpha varies, so the screen goes from
        // clear to black and back.
        GUI.color = new Color(0, 0, 0, fadeAlpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
    }

    //フェードでシーン移動させるときに使うやつ
    public void LoadLevel(string scene, float interval = 0.5f)
    {
        // Requests made while a fade is running are dropped, not queued.
        if (!NowFade)
        {
            StartCoroutine(TransScene(scene, interval));
            NowFade = true;
        }
        else
        {

        }
    }

    void Update()
    {
    
    }

//フェードでシーン移動処理
    private IEnumerator TransScene(string scene, float interval)
    {
        isFading = true;
        float time = 0;
        //画面を暗くしていく
        while (time <= interval) {
            //画面の不透明度を取得（白から黒へ）
            fadeAlpha = Mathf.Lerp(0f, 1f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        // The coroutine keeps running after the load because this object was marked
        // DontDestroyOnLoad. With interval 0.5 at 60 fps, each half lasts about 30 frames.
        Application.LoadLevel(scene);
        time = 0;
        //画面を明るくしていく
        while (time <= interval) {
            //画面の不透明度を取得（黒から白へ）
            fadeAlpha = Mathf.Lerp(1f, 0f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        isFading = false;
        NowFade = false;
    }
}
