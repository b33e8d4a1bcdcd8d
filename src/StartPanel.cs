/*
 * Shows the help card on FishPanel on the first run (saved as First = 1) or when CollectHelp is
 * called. A touch or the T key while taps are allowed reactivates FishIns and Panel, clears
 * Display so collection fish move again, and disables taps.
 */
using UnityEngine;
using System.Collections;

public class StartPanel : MonoBehaviour {
	public GameObject FishIns;
	public GameObject Panel;
	public bool Display;
	public Sprite Help;
	int First;
	float Ha;

	bool CanTap = true;    // タップ有効
	bool Touched;

	// Use this for initialization
	void Start () {
		First = PlayerPrefs.GetInt ("First");

		if (First == 0) {
			StartPanelIns ();
			PlayerPrefs.SetInt ("First", 1);
		}
	}

	// Update is called once per frame
	void Update () {
		if (CanTap) {
			if (Input.touchCount > 0 || Input.GetKeyDown (KeyCode.T)) {
				Touched = true;
			}
		}

		// Once handled, CanTap stays false; only the Space coroutine after CollectHelp turns it
		// back on.
		if (Touched) {
			CanTap = false;
			FishIns.SetActive (true);
			Panel.SetActive (true);
			Touched = false;
			Display = false;
		}
	}


	public void CollectHelp () {
		StartPanelIns ();
		Display = true;
		CanTap = false;
		// Taps re-enable after one second; until then Update ignores touches.
		StartCoroutine ("Space");
	}

	void StartPanelIns () {
		FishIns.SetActive (false);
		GameObject FishPanel = GameObject.Find ("FishPanel");
		FishPanel.GetComponent<UnityEngine.UI.Image> ().sprite = Help;
		FishPanel.GetComponent<ColPanel> ().Hit ();
		Ha = 1;
	}

	IEnumerator Space () {
		yield return new WaitForSeconds (1.0f) ;
		CanTap = true;
	}
}
