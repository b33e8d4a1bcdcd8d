/*
 * Swaps this UI Image's sprite to EngSp in Awake when Define.IsEnglishLanguage() is true.
 */
using UnityEngine;

public class Localization : MonoBehaviour {
	public Sprite EngSp;
	// Use this for initialization

	void Awake () {
		if (Define.IsEnglishLanguage ()) {
			GetComponent<UnityEngine.UI.Image> ().sprite = EngSp;
		}
	}
}
