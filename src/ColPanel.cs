/*
 * Slides the collection card panel in and out with iTween. Hit sets Display and clears Ok, so
 * PanelMove slides the panel to local x 0 and hides Back; PanelDes clears Display only once the
 * panel sits exactly at x 0. The panel then eases toward x 3000 and, at x 1500 or after 2 seconds,
 * is parked at x -1500 with Back shown and Ok set again.
 */
using UnityEngine;

public class ColPanel : MonoBehaviour {
	public GameObject Back;
	public int Number;
	public Sprite[] Collection = new Sprite[50];
	public bool Ok;
	bool Display;   // パネルを出すかだす
	[SerializeField] float Speed;   // パネル移動のスピード

	float TimeCounter;  // 　画面に出し続ける時間
	// Use this for initialization
	void Start () {
		Back.SetActive (true);	// 直接パネルを置いたら本体に干渉してた？
		Display = false;   // パネルで使う
		Ok = true;
		TimeCounter = 0;			// パネルを出し続ける時間　第二
	}

	// Update is called once per frame
	void Update () {
		PanelMove ();
	}

	public void Hit () {
		Display = true;
		Ok = false;
	}

	public void PanelDes () {
		if (transform.localPosition.x == 0) {
			Display = false;
		}
	}

	void PanelMove () {
		if (Display) {
			Back.SetActive (false);
			iTween.MoveTo (gameObject,iTween.Hash("x",0,"islocal",true));
		} else {
			if (transform.localPosition.x >= 0) {
				TimeCounter += Time.deltaTime;
				iTween.MoveTo (gameObject,iTween.Hash("x",3000,"islocal",true,"easetype",iTween.EaseType.easeInOutBack));
			}
			if (transform.localPosition.x >= 1500 || TimeCounter > 2) {
				iTween.Stop ();
				transform.localPosition = new Vector3 (-1500, 0, -800);
				Back.SetActive (true);
				Ok = true;
				TimeCounter = 0;
			}
		}
	}
}
