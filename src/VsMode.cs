using UnityEngine;

public class VsMode : MonoBehaviour {
	
	// Use this for initialization
	public Sprite Side,Top;
	SpriteRenderer MainSprite;
	public GameObject Frame;
	public GameObject EndText;
	float TimeCounrt;
	int Count;

	void Start () {
		TimeCounrt = 0;
		Count = 60;
		MainSprite = GetComponent<SpriteRenderer> ();
		string TYype = SingletonMonoBehaviour<GameManager>.Instance.Type;

		if (TYype=="Type4"||TYype=="Type4VS"||TYype=="Type2BVS") {
			MainSprite.sprite = Top;
		} else {
			MainSprite.sprite = Side;
		}

	}

	void Update () {
		if (SingletonMonoBehaviour<GameManager>.Instance.NowGame && SingletonMonoBehaviour<GameManager>.Instance.Vs) {
			TimeCounrt += Time.deltaTime;
		}

		if (Count > 0) {
			if (TimeCounrt > 1||Input.GetKey(KeyCode.LeftArrow)) {
				GameObject.Find ("TimeCounter" + Count.ToString ("00")).SetActive (false);
				Count--;
				if (Count == 0) {
					SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
					EndText.GetComponent<GameOverText>().Finish(true);
				}
				TimeCounrt = 0;
			}
		}
	}
}
