/*
 * Fades a sprite in from transparent at Speed per second. Once alpha reaches 1, it calls
 * FadeManager's LoadLevel for TitleScene with a 0.5 s fade on every later frame.
 */
using UnityEngine;

public class LormerioLog : MonoBehaviour {

	SpriteRenderer MainSprite;
	[SerializeField]
	float Speed;
	float Alpha;

	// Use this for initialization
	void Start () {
		MainSprite = GetComponent<SpriteRenderer> ();

		Alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {

		//0~1に近づく
		if (Alpha < 1) {
			Alpha += Speed * Time.deltaTime;
		} 
		//表示後、シーンを飛ばす
		else {
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("TitleScene", 0.5f);
		}

		//最後の引数でアルファ値を定める。
		MainSprite.color = new Color (1, 1, 1, Alpha);
	}
}
