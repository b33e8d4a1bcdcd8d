/*
 * Cross-fades a character sprite between indexes and shows the matching dead sprite once the game
 * is over. Change records num in Type and starts Fade; when the fade ends, Ded runs if NowGame is
 * false.
 */
using UnityEngine;
using System.Collections;

public class CharaSpChange : MonoBehaviour {

    public Sprite[] CharaSp;

	public Sprite[] CharaSpDed;
	public int Type;
	public SpriteRenderer Dammy;
	SpriteRenderer MainSp;

	// Use this for initialization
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

		Dammy.sprite = CharaSp [BeforeNum];
		MainSp.sprite = CharaSp [num];

		Type = num;

		StartCoroutine ("Fade");
	}

	public void Ded () {
		// With other than one player the dead sprite is always index 0, whatever Type holds.
		if (SingletonMonoBehaviour<GameManager>.Instance.PLayerNum != 1) {
			Type = 0;
		}
		MainSp.sprite = CharaSpDed [Type];
	}

	IEnumerator Fade () {
		float Alpha = 1;

		while (Alpha >= 0) {
			Alpha -= Time.deltaTime;
			Dammy.color = new Color (1, 1, 1, Alpha);
			yield return 0;
		}

		if (!SingletonMonoBehaviour<GameManager>.Instance.NowGame) {
		
			Ded ();
		}
	}
}
