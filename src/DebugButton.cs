/*
 * Button handlers that overwrite saved PlayerPrefs progress: mark every fish collected or
 * uncollected, or zero five high-score keys.
 */
using UnityEngine;

public class DebugButton : MonoBehaviour {
	int Length;
	// Use this for initialization
	void Start () {
		Length = 50;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void FishComp () {
		// i runs from 1 to Length - 1, so keys Fish01 to Fish49 are written and Fish99 is left as
		// it is.
		for (int i = 1; i < Length; i++) {
			PlayerPrefs.SetInt ("Fish" + i.ToString ("00"), 1);
		}
	}

	public void FishReset () {
		for (int i = 1; i < Length; i++) {
			PlayerPrefs.SetInt ("Fish" + i.ToString ("00"), 0);
		}
	}

	public void HightScoreReset () {
		PlayerPrefs.SetInt ("Type1A", 0);
		PlayerPrefs.SetInt ("Type1B", 0);
		PlayerPrefs.SetInt ("Type2A", 0);
		PlayerPrefs.SetInt ("Type2B", 0);
		PlayerPrefs.SetInt ("Type4", 0);
	}
}
