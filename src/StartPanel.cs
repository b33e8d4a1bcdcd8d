using UnityEngine;
using System.Collections;

public class StartPanel : MonoBehaviour {
	public GameObject FishIns;
	public GameObject Panel;
	public bool Display;
	public Sprite Help;
	int On;
	float Ha;

	bool TR = true;    // タップ有効
	bool tch;

	// Use this for initialization
	void Start () {
		On = PlayerPrefs.GetInt ("First");

		if (On == 0) {
			StartPanelIns ();
			PlayerPrefs.SetInt ("First", 1);
		}
	}

	// Update is called once per frame
	void Update () {
		if (TR) {
			if (Input.touchCount > 0 || Input.GetKeyDown (KeyCode.T)) {
				tch = true;
			}
		}

		if (tch) {
			TR = false;
			FishIns.SetActive (true);
			Panel.SetActive (true);
			tch = false;
			Display = false;
		}
	}


	public void CollectHelp () {
		StartPanelIns ();
		Display = true;
		TR = false;
		StartCoroutine ("Space");
	}

	void StartPanelIns () {
		FishIns.SetActive (false);
		GameObject PF = GameObject.Find ("FishPanel");
		PF.GetComponent<UnityEngine.UI.Image> ().sprite = Help;
		PF.GetComponent<ColPanel> ().Hit ();
		Ha = 1;
	}

	IEnumerator Space () {
		yield return new WaitForSeconds (1.0f) ;
		TR = true;
	}
}
