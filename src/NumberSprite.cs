/*
 * Shows a score with one UI Image per digit, counting DisNumber up toward Number each frame and
 * snapping down at once when the target is lower. NumberPlace splits DisNumber into digits, least
 * significant first, and SpriteChange maps each to NumSprite, so NumIm[0] shows the ones digit.
 */
using UnityEngine;
using System.Collections.Generic;

public class NumberSprite : MonoBehaviour {

	public int Number = 0;   // スコアの数字
	public List<Sprite> NumSprite = new List<Sprite>();   // Numberのスプライト
	public List<UnityEngine.UI.Image> NumIm = new List<UnityEngine.UI.Image>();
	List<int> Place = new List<int>();  // 桁数用の配列
	int DisNumber;     // 概念用の初期値
	int Diff = 100; // 減算時に足す用

	// Use this for initialization
	void Start () {
		DisNumber = 0;
	}

	// Update is called once per frame
	void Update () {
		if (DisNumber==Number) {
			return;
		}

		if (DisNumber < Number) {
			// The step is a fifteenth of the gap from ScoreChange, at least 1: 0 to 150 adds 10
			// per frame; an overshoot snaps back on the next frame.
			DisNumber += Mathf.Max (1, Diff/15);
		} else if (DisNumber >= Number) { // 減算時、Number以下になってしまったら
			DisNumber = Number;
		}

		NumberPlace ();
		SpriteChange ();
	}

	void NumberPlace () {
		int Rest = DisNumber;
		int place = 0;

		place = 0;
		// Zeros pad up to NumIm.Count: 307 with four images gives 7, 0, 3, 0.
		while (Rest != 0 || place < NumIm.Count)
		{
			int num = Rest % 10;
			Place.Add (num);
			Rest = Rest / 10;
			place++;
		}
	}

	void SpriteChange () {
		for (int i = 0; i < Place.Count; i++) {
			NumIm[i].sprite = NumSprite [Place[i]];
		}

		if (Place.Count > 0) {
			Place.Clear ();
		}
	}


	public void ScoreChange (int Score) {
		Number = Score;
		Diff = Number - DisNumber;
	}
}
