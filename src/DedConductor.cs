/*
 * Ends the game when at most one of the first PLayerNum entries of GameManager.Life is alive; with
 * one player that holds on every call.
 */
using UnityEngine;

public class DedConductor : SingletonMonoBehaviour<DedConductor> {

	public GameOverText Ent;

	public void Decision () {
		int Count = 0; // もしプレイヤー二人で、生きていれば
		int PlayerNum = SingletonMonoBehaviour<GameManager>.Instance.PLayerNum;

		for (int i = 0; i < PlayerNum; i++) {
			if (SingletonMonoBehaviour<GameManager>.Instance.Life [i]) {
				Count++;
			}
		}

		if (Count <= 1) {
			SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
			Ent.Finish (false);
		}
	}
}
