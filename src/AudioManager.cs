/*
 * Plays the music and the sound effects, kept alive across scenes as one instance; a later copy
 * removes itself. Clips are loaded by name from Resources BGM/ and SE/. The music loops, a new name
 * replaces it and the same name keeps it playing. ChangeVolume stores both volumes in PlayerPrefs
 * and Awake applies the stored ones, so a mute lasts to the next start.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : SingletonMonoBehaviour<AudioManager> {

	public const string BGM_VOLUME_KEY = "BGM_VOLUME_KEY";
	public const string SE_VOLUME_KEY = "SE_VOLUME_KEY";

	AudioSource BgmSource;
	AudioSource SeSource;
	float BgmVolume = 1f;
	float BgmRate = 1f;		// 曲ごとの音量

	public void Awake () {
		if (this != SingletonMonoBehaviour<AudioManager>.Instance) {
			Destroy (this);
			return;
		}
		DontDestroyOnLoad (gameObject);

		BgmSource = gameObject.AddComponent<AudioSource> ();
		BgmSource.loop = true;
		SeSource = gameObject.AddComponent<AudioSource> ();

		ChangeVolume (PlayerPrefs.GetFloat (BGM_VOLUME_KEY, 1f), PlayerPrefs.GetFloat (SE_VOLUME_KEY, 1f));
	}

	// BGMの再生。同じ曲なら流し続ける
	public void PlayBGM (string bgmName, float volumeRate) {
		BgmRate = volumeRate;
		BgmSource.volume = BgmVolume * BgmRate;
		if (BgmSource.isPlaying && BgmSource.clip.name == bgmName) {
			return;
		}
		BgmSource.clip = Resources.Load<AudioClip> ("BGM/" + bgmName);
		BgmSource.Play ();
	}

	public void StopBGM () {
		BgmSource.Stop ();
	}

	public void PlaySE (string seName, float delay = 0f) {
		if (delay > 0) {
			StartCoroutine (DelaySE (seName, delay));
			return;
		}
		SeSource.PlayOneShot (Resources.Load<AudioClip> ("SE/" + seName));
	}

	IEnumerator DelaySE (string seName, float delay) {
		yield return new WaitForSeconds (delay);
		PlaySE (seName);
	}

	// 音量の変更と保存
	public void ChangeVolume (float bgmVolume, float seVolume) {
		BgmVolume = bgmVolume;
		BgmSource.volume = BgmVolume * BgmRate;
		SeSource.volume = seVolume;

		PlayerPrefs.SetFloat (BGM_VOLUME_KEY, bgmVolume);
		PlayerPrefs.SetFloat (SE_VOLUME_KEY, seVolume);
	}
}
