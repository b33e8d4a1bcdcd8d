/*
 * Pauses a running game from the Escape key or an outside call: it shows a bottom banner ad, sets
 * Time.timeScale to 0, hides SSButton, clears NowGame, shows the pause menu and stops StartCount.
 * With NowGame cleared, later calls return early while paused.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
	public GameObject Pose;           //　ポーズメニューを入れる

	public GameObject StartText;		// カウント終了
	public GameObject SSButton;	// ポーズ開始ボタン(=戻るボタン)

	void Start ()
	{
		Pose.SetActive (false);		// ポーズメニュー									
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && !SingletonMonoBehaviour<GameManager>.Instance.ScreenOn) {
			PousePuss ();
		}
	}

	public void PousePuss ()
	{
		if (!SingletonMonoBehaviour<GameManager> .Instance.NowGame) {
			return ; //　ゲーム中でないなら、ポーズ無効
		}
		if (!SingletonMonoBehaviour<GameManager> .Instance.ScreenOn) {
			AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM);

			Time.timeScale = 0;
			SSButton.SetActive (false);

			SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;		//ゲーム中ならここでfalseにすることでEntはfalseで更新されない

			Pose.SetActive (true);
			StartText.GetComponent<StartCount> ().IsPlay = false;

		}
	}

}
