/*
 * Cross-fades a button sprite: Change shows the previous sprite (index 0 wraps to 3) on the Dammy
 * overlay at full alpha, sets the main sprite to num, and Fade lowers the overlay alpha by
 * deltaTime each frame until it drops below zero.
 */
using UnityEngine;
using System.Collections;

public class ButtonSpChange : MonoBehaviour {

	SpriteRenderer MainSp;
	public SpriteRenderer Dammy;
	public Sprite[] ButtonSp;
	public int Type;

	void Start () {
		Dammy.color = new Color (1, 1, 1, 0);
		MainSp = GetComponent<SpriteRenderer> ();
	}

	public void Change (int num) {
		Dammy.color = new Color (1, 1, 1, 1);   // ここで黒テクスチャを上げる

		int BeforeNum = num - 1;
		if (num == 0) {
			BeforeNum = 3;
		}
		Dammy.sprite = ButtonSp [BeforeNum];
		MainSp.sprite = ButtonSp [num];

		StartCoroutine ("Fade");
	}

	IEnumerator Fade () {
		float Alpha = 1;

		while (Alpha >= 0) {
			Alpha -= Time.deltaTime;
			Dammy.color = new Color (1, 1, 1, Alpha);
			yield return 0;
		}
	}
}
