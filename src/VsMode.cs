/*
 * Runs the 60-second VS timer and picks the Top or Side sprite by game type. While a VS game runs,
 * each full second hides the object named TimeCounter plus the two-digit count, from TimeCounter60
 * down to TimeCounter01; at zero it stops the game and calls Finish(true).
 */
using UnityEngine;

public class VsMode : MonoBehaviour {
	
	// Use this for initialization
	public Sprite Side,Top;
	SpriteRenderer MainSprite;
	public GameObject Frame;
	public GameObject EndText;
	float TimeCounter;
	int Count;

	void Start () {
		TimeCounter = 0;
		Count = 60;
		MainSprite = GetComponent<SpriteRenderer> ();
		string Type = SingletonMonoBehaviour<GameManager>.Instance.Type;

		if (Type=="Type4"||Type=="Type4VS"||Type=="Type2BVS") {
			MainSprite.sprite = Top;
		} else {
			MainSprite.sprite = Side;
		}

	}

	void Update () {
		if (SingletonMonoBehaviour<GameManager>.Instance.NowGame && SingletonMonoBehaviour<GameManager>.Instance.Vs) {
			TimeCounter += Time.deltaTime;
		}

		if (Count > 0) {
			// Holding the left arrow ticks every frame. Resetting to 0 drops the time past one
			// second, so ticks run slightly slower than real time.
			if (TimeCounter > 1||Input.GetKey(KeyCode.LeftArrow)) {
				GameObject.Find ("TimeCounter" + Count.ToString ("00")).SetActive (false);
				Count--;
				if (Count == 0) {
					SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
					EndText.GetComponent<GameOverText>().Finish(true);
				}
				TimeCounter = 0;
			}
		}
	}
}
