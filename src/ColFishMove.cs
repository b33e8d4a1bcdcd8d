/*
 * Drives one collection fish: it shows black unless saved as collected, swims across with a sine
 * wobble, freezes while the StartPanel on FishPanel reports Display, and when tapped opens its
 * card on FishPanel. It is destroyed once past the edge opposite its spawn side.
 */
using UnityEngine;

public class ColFishMove : MonoBehaviour {

	public int CharacterNumber = 0;   // キャラの図鑑での識別番号
	public int InsPos;
	public Sprite Syaku;
	float Speed;
	float Rad;      	// ブレ幅
	float Up;       	// 上がる値
	int Get;	// 手に入れたかどうか他ファイルからとる
	bool Dis;   // フィッシュパネルにさっぱすぃた時

	// Use this for initialization
	void Start () {
		Speed = Random.Range (1f, 2.5f);
		Up = 2;

		// The saved key is the object name without (Clone), e.g. Fish07; a value other than 1
		// tints the sprite black. The digits give CharacterNumber, so Fish07 gives 7 and Fish99
		// gives 99.
		string Name = gameObject.name.Replace ("(Clone)", string.Empty);
		Get = PlayerPrefs.GetInt (Name);
		if (Get != 1) {
			GetComponent<SpriteRenderer> ().color = new Color (0f, 0f, 0f, 1);
		}

		string Code = Name.Replace ("Fish", string.Empty);
		CharacterNumber = int.Parse (Code);

	}

	// Update is called once per frame
	void Update () {
		Dis = GameObject.Find ("FishPanel").GetComponent<StartPanel> ().Display;

		if (!Dis) {
			// Number 34 hands movement to PersonalityMove, which must be on that prefab.
			if (CharacterNumber != 34) {       // ムシャルトでなければ
				CharacterMove ();
			} else {		//ムシャルトなら
				GetComponent<PersonalityMove> ().OctopusMove ();
			}
		}

		if (DesPosSelect ()) {
			Destroy (gameObject);
		}
	}


	bool DesPosSelect () {  // キャラを消去を判定、その値を返す

		// InsPos 0 moves left and is removed below x -10, InsPos 1 moves right and is removed
		// above 10; any other value is never removed here.
		switch (InsPos) {
		case 0:
			if (transform.position.x < -10) {
				return true;
			}
			break;

		case 1:
			if (transform.position.x > 10) {
				return true;
			}
			break;
		}

		return false;
	}

	//　キャラの移動(ランダムか直線か)
	void CharacterMove () {
		// With Up at 2 the wobble period is about 3.1 s, and vertical speed never exceeds 0.5
		// units per second.
		Rad += Up * Time.deltaTime;  // 0.016秒

		switch (InsPos) {
		case 0:  // もし左から
			transform.position += new Vector3 (-Speed, Mathf.Sin (Rad) / 2, 0) * Time.deltaTime;
			break;

		case 1:  // 右から
			transform.position += new Vector3 (Speed, Mathf.Sin (Rad) / 2, 0) * Time.deltaTime;
			break;
		}
	}

	void OnMouseDown () { // キャラをタップしたとき
		// Taps count only with no help displayed, no screen open and a collected fish; ColPanel.Ok
		// blocks a new card while one is shown. OnMouseDown needs a collider on the fish.
		if (!Dis && !SingletonMonoBehaviour<GameManager>.Instance.ScreenOn && Get == 1) {   // キャラが取れていたらでいいね
			GameObject Panel = GameObject.Find ("FishPanel");
			if (Panel.GetComponent<ColPanel> ().Ok) {
				Panel.GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("Collect/Fish" + CharacterNumber.ToString ("00"));
				Panel.GetComponent<ColPanel> ().Hit ();   // パネルが出る
			}
		}
	}
}
