/*
 * Counts misses as crosses and ends the game on the third. Outside VS mode each CrossIns call
 * shows one more cross; the third plays the end sound, clears NowGame and calls
 * GameOverText.Finish(false). Update then grows all crosses, and the right arrow key also counts a
 * miss.
 */
using UnityEngine;

public class CrassControl : SingletonMonoBehaviour<CrassControl> {

	public GameObject EndText;

	public GameObject[] Life = new GameObject[3];
	int Num;

	public GameObject[] Cross = new GameObject[3];
	GameOverText Ent;

	// Use this for initialization
	void Start () {
		Num = 0;
		for(int i=0;i<3;i++)
		{
			Cross [i].SetActive (false);
		}

		Ent = EndText.GetComponent <GameOverText>();
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			CrossIns ();
		}

		if (Num >= 3) {
			// Every cross grows 1 unit per second on each axis, stopping once Cross[2] reaches x
			// scale 2.
			if (Cross [2].transform.localScale.x < 2) {
				for (int i = 0; i < 3; i++) {
					Cross [i].transform.localScale += new Vector3 (1, 1, 1) * Time.deltaTime;
				}
			}
		}
	}
		
	public void CrossIns () {
		if (!SingletonMonoBehaviour<GameManager>.Instance.Vs) {
			// Num counts shown crosses: calls at Num 0 and 1 only add a cross, and once Num is 3
			// further calls do nothing.
			if (Num < 2) {
				Cross [Num].SetActive (true);
				Num++;
			} else if (Num == 2) {
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("end");
				SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
				Cross [Num].SetActive (true);
				Num++;
				Ent.Finish (false);
			}
		}
	}

	/// <summary>
	/// Ends the game at once without showing any cross.
	/// </summary>
	public void Ded_Poizun () {
		SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
		Ent.Finish (false);
	}

	public void EndIns () {
		for (int i = 0; i < 3; i++) {
			Cross [i].SetActive (true);
		}
		SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
		Cross [Num].SetActive (true);
		Ent.Finish (false);
	}
}
