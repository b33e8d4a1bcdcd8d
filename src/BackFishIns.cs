/*
 * Keeps one background fish on screen, spawning a replacement whenever the last one is gone; with
 * Game set it spawns only while GameManager.NowGame is true.
 */
using UnityEngine;

public class BackFishIns : MonoBehaviour {

	public GameObject BackFish;
	public bool Game;
	GameObject InsObj;

	void Start () {
		InsObj = null;
	}


	void Update () {
		if (Game) {
			if (SingletonMonoBehaviour<GameManager>.Instance.NowGame) {
				NonIns ();
			}	
		} else {
			NonIns (); //常に出す 
		}
	}

	void NonIns () {
		if (InsObj == null) {
			Ins ();
		} 
	}

	void Ins () {
		int Num = Random.Range (0, 2);
		int Pos = Random.Range (-3, 4);  // -3～３までのランダム

		// Num picks the edge: 0 spawns at x 10 unrotated, 1 at x -10 turned 180 degrees on Y; the
		// integer Range excludes its max, so Pos is -3 to 3.
		if (Num == 0) {
			InsObj = Instantiate (BackFish, new Vector3 (10, Pos, 7), Quaternion.identity) as GameObject;
		} else {
			InsObj = Instantiate (BackFish, new Vector3 (-10, Pos, 7), Quaternion.Euler (0, 180, 0  )) as GameObject;
		}
		// BackFishMove uses InsPos to choose its direction, so the prefab must carry that
		// component.
		InsObj.GetComponent<BackFishMove> ().InsPos = Num;
	}
}
