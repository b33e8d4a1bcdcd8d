/*
 * Picks and cross-fades the background sprite and mirrors its index into GameManager.TimeZone.
 * Start shows a random sprite unless there is exactly one player, where index 0 is kept; Change
 * puts the previous sprite on the overlay at full alpha, swaps the main sprite, and Fade dims the
 * overlay over about one second.
 */
using UnityEngine;
using System.Collections;

public class BackGroundSpChange : MonoBehaviour {
	public SpriteRenderer DammyBg;
	public Sprite[] bgSp;
	SpriteRenderer MainSp;

	void Start () {
		SingletonMonoBehaviour<GameManager>.Instance.TimeZone = 0;

		DammyBg.color = new Color (1, 1, 1, 0);
		MainSp = GetComponent<SpriteRenderer> ();
		if (SingletonMonoBehaviour<GameManager>.Instance.PLayerNum != 1) {
			int rand = Random.Range (0, bgSp.Length);

			MainSp.sprite = bgSp [rand];
			DammyBg.sprite = bgSp [rand];

			SingletonMonoBehaviour<GameManager>.Instance.TimeZone = rand;
		}
	}
		

	public void Change (int num) {
		DammyBg.color = new Color (1, 1, 1, 1);   // ここで黒テクスチャを上げる

		int BeforeNum = num - 1;
		// Index 0 wraps to 3 as its predecessor, so bgSp needs at least four sprites; Change(2)
		// fades from bgSp[1] to bgSp[2].
		if (num == 0) {
			BeforeNum = 3;
		}

		DammyBg.sprite = bgSp [BeforeNum];
		MainSp.sprite = bgSp [num];

		StartCoroutine ("Fade");

		SingletonMonoBehaviour<GameManager>.Instance.TimeZone = num;
	}

	IEnumerator Fade () {
		float Alpha = 1;

		while (Alpha >= 0) {
			Alpha -= Time.deltaTime;
			DammyBg.color = new Color (1, 1, 1, Alpha);
			yield return 0;
		}
	}
}
