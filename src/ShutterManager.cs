/*
 * A persistent scene changer that closes two black bars from the top and bottom edges until they
 * meet mid-screen. It then loads the scene, waits until that scene is reported as loaded and
 * removes the bars. LoadLevel ignores new requests while a slide is running.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShutterManager : SingletonMonoBehaviour<ShutterManager>
{
    private Texture2D blackTexture;
    private float PosY;

	private bool Slider;

    public void Awake()
    {
        if (this != SingletonMonoBehaviour<ShutterManager>.Instance)
        {
            Destroy(this);
            return;
        }
//今のシーンから２度と破壊されない設定
        DontDestroyOnLoad(gameObject);

    //真っ暗にする動作
        blackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
        // The pixel colour does not matter, because OnGUI tints the texture with zero RGB and full
        // alpha.
        blackTexture.SetPixel(0, 0, Color.white);
        blackTexture.Apply();
    }

    public void OnGUI()
    {
        if (Slider)
        {
            GUI.color = new Color(0, 0, 0, 1);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, PosY), blackTexture);
            // A negative height draws the bottom bar upward from the screen's lower edge,
            // mirroring the top bar.
            GUI.DrawTexture(new Rect(0, Screen.height, Screen.width, -PosY), blackTexture);
        }
    }

	public void LoadLevel(string scene,float Speed)
    {
		if( !Slider ){
			Slider = true;
			PosY = 0;
			StartCoroutine(Slide(Speed,scene));
		}
    }

    private IEnumerator Slide(float Interval , string scene)
    {
		while(true){
			// Screen.height / 2 is integer division, and the result is then divided by Interval.
			// At height 1920 and Interval 0.5, bars grow 1920 px per second and meet after 0.5
			// seconds.
			PosY += Screen.height / 2 / Interval * Time.deltaTime;
			if ( PosY > Screen.height / 2 ) {
                
				Application.LoadLevel(scene);
                // Bars stay fully closed until loadedLevelName matches, then vanish at once
                // without an opening animation.
                while (Application.loadedLevelName != scene)
                {
                    yield return 0;
                }
				Slider = false;
				break;
			}
			yield return 0;
		}
    }
}
