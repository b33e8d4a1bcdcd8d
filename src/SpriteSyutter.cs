/*
 * Runs one shutter-style scene change at a time. LoadLevel builds an overlay canvas holding two
 * bar copies, SizeSet sizes them after 0.1 s, and Update closes them toward the centre and loads
 * the scene once they meet. TimeSpace then reopens them 0.5 s later, after which the canvas is
 * destroyed. The instance and everything it creates survive the scene load, so the bars cover the
 * switch. IsSyatter stays false from LoadLevel until reopening ends, and StageType checks it
 * before calling.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;




public class SpriteSyutter : SingletonMonoBehaviour<SpriteSyutter>
{
	public GameObject UpObj;
	public GameObject DownObj;
	GameObject Up;
	GameObject Down;

	float Pos_Y;

	bool Slide;
	string Scenename;
	public bool IsSyatter;
	bool Open;

	GameObject Canvas;

	const float Speed = 500f;

	public void Awake()
	{
		// A duplicate removes only this component, so its GameObject stays in the new scene.
		if( this != Instance )
		{
			Destroy(this);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	void Start()
	{
		Slide = false;
		IsSyatter = true;
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Space)) {
			// デバッグ処理
			LoadLevel ("StageSelect");
		}

		//スライドする
		if( Slide )
		{
			// The bars start at y 375 and -375, so at 500 units per second they meet after about
			// 0.75 s, possibly passing 0 slightly on the last frame.
			if( Up.transform.localPosition.y > 0 || Down.transform.localPosition.y < 0 )
			{
				Up.transform.localPosition -= new Vector3(0, Speed, 0) * Time.deltaTime;
				Down.transform.localPosition += new Vector3(0, Speed, 0) * Time.deltaTime;
			}
			else
			{
				//シーンのロード。
				Application.LoadLevel(Scenename);

				// Reopening waits half a second after the load call, through TimeSpace setting
				// Open.
				StartCoroutine("TimeSpace");

				Slide = false;
			}
		}

		if( Open )
		{
			if( Up.transform.localPosition.y < 375 || Down.transform.localPosition.y > -375 )
			{
				Up.transform.localPosition += new Vector3(0, Speed, 0) * Time.deltaTime;
				Down.transform.localPosition -= new Vector3(0, Speed, 0) * Time.deltaTime;
			}
			else
			{
				// Destroying the canvas also removes the panel and bars parented under it.
				Destroy(Canvas);
				Open = false;
				IsSyatter = true;
			}
		}
	}

	public void LoadLevel(string scene)
	{
		// Ignored while a shutter runs, from building its canvas until that canvas is destroyed.
		if (!Open && !Slide && Canvas == null)
		{
			IsSyatter = false;
			// キャンバス追加
			Canvas = new GameObject ();
			Canvas.name = "CanvasII";
			Canvas canvas = Canvas.AddComponent<Canvas> ();
			canvas.renderMode =  RenderMode.ScreenSpaceOverlay;
			CanvasScaler canvasScaler = Canvas.AddComponent<CanvasScaler> ();
			canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
			canvasScaler.referenceResolution = new Vector2( 1334f, 750f );
			Canvas.AddComponent<GraphicRaycaster> ();
			DontDestroyOnLoad (Canvas);

			// パネル追加 (UIのデフォルト機能を使って追加するとImageも追加されます)
			GameObject panel = new GameObject();
			panel.AddComponent<RectTransform>();
			panel.transform.SetParent (Canvas.transform, false);	// ヒエラルキー上の親子関係。false=ローカル座標にしない
			panel.name = "Panel";
			RectTransform rectTransform = panel.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (1334f, 750f);
			DontDestroyOnLoad(panel);

			// 棒の画像を呼ぶ。
			Up = Instantiate (UpObj) as GameObject;
			Down = Instantiate (DownObj) as GameObject;
			DontDestroyOnLoad (Up);
			DontDestroyOnLoad (Down);

			//親を設定し、パネルの子にする。
			Up.transform.SetParent (panel.transform, false);
			Down.transform.SetParent (panel.transform, false);

			Up.transform.localScale = Vector3.one;
			Down.transform.localScale = Vector3.one;

			//ローカル座標で配置。
			Up.transform.localPosition = new Vector3 (0, 375, -100f);
			Down.transform.localPosition = new Vector3 (0, -375, -100f);

			//Sizeをローカル座標に変更。
			StartCoroutine ("SizeSet");

			//遷移先の名前を格納する。
			Scenename = scene;
		}
	}

	//コルーチンを使用して、シーンを遅らせる。
	IEnumerator SizeSet()
	{
		yield return new WaitForSeconds (0.1f);
		Up.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1334f, 400f);
		Down.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1334f, 400f);
		Slide = true;
	}

	//コルーチンを使用して、シーンを遅らせる。
	IEnumerator TimeSpace()
	{
		yield return new WaitForSeconds (0.5f);
		Open = true;
	}
}
