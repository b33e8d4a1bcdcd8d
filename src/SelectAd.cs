/*
 * Turns the BOTTOM banner on and BOTTOM_LEFT off, the reverse of StartCharaIns.
 */
using UnityEngine;

public class SelectAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdManager.Instance.ShowBanner (AdManager.BANNER_POS.BOTTOM, true);
		AdManager.Instance.ShowBanner (AdManager.BANNER_POS.BOTTOM_LEFT, false);
	}
}
