/*
 * Slides the object left at 8 units per second until x is 0.5 or less, keeping SSButton hidden.
 * After that, whenever another script clears ModeChange, it shows SSButton, starts the game and
 * sets ModeChange again, so this happens once per clear.
 */
using UnityEngine;

public class DoragonCamera : MonoBehaviour {
	// Use this for initialization
	public GameObject Counter;
	public bool ModeChange;
	public Sprite GSText;
	public GameObject SSButton;
	public int DoragonScore;

	int Speed;
	float Alpha;
	bool First;

	void Start () {
		Counter.SetActive (false);
		Speed = 8;
		ModeChange = true;
		Alpha = 0;
		First=true;
	}

	// Update is called once per frame
	void Update () {
		if (transform.position.x > 0.5f) {
			transform.position -= new Vector3 (1, 0, 0)*Speed*Time.deltaTime;
			SSButton.SetActive (false);
		} else {
			if (!ModeChange) {
				SSButton.SetActive (true);
				SingletonMonoBehaviour<GameManager>.Instance.NowGame=true;

				ModeChange = true;
			} 
		}
	}
}
