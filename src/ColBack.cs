/*
 * Stores the current scene's name in Define.BeforeSceneName, then fades to Stage over 0.5 seconds.
 */
using UnityEngine;

public class ColBack : MonoBehaviour {
	public string Stage;

	public void BackStage () {
		Define.BeforeSceneName = Application.loadedLevelName;
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel (Stage, 0.5f);
	}
}
