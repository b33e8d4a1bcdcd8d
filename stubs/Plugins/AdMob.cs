// Stand-in for the AdMob plug-in (AndroidAdMobController and its banners). No ad is fetched: it keeps the
// units, banners and interstitial requests it was given, so the game's effect on it can be seen.
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { BANNER, MEDIUM_RECTANGLE }

public class GoogleMobileAdBanner
{
	public int id { get; private set; }
	public GADBannerSize size { get; private set; }
	public bool IsVisible { get; private set; }
	public bool ShowOnLoad = true;
	public int RefreshCount { get; private set; }

	public GoogleMobileAdBanner (int id, GADBannerSize size) {
		this.id = id;
		this.size = size;
		IsVisible = ShowOnLoad;
	}

	public void Show () { IsVisible = true; }
	public void Hide () { IsVisible = false; }
	public void Refresh () { RefreshCount++; }
}

public class AndroidAdMobController : Singleton<AndroidAdMobController>
{
	public readonly List<string> UnitIds = new List<string> ();
	public bool ChildDirected;
	public string InterstitialUnitId;
	public int InterstitialLoads;
	public int InterstitialShows;
	public readonly Dictionary<int, GoogleMobileAdBanner> Banners = new Dictionary<int, GoogleMobileAdBanner> ();
	int nextId;

	public void Init (string unitId) { UnitIds.Add (unitId); }
	public void TagForChildDirectedTreatment (bool value) { ChildDirected = value; }
	public void SetInterstisialsUnitID (string unitId) { InterstitialUnitId = unitId; }
	public void StartInterstitialAd () { InterstitialLoads++; }
	public void ShowInterstitialAd () { if (InterstitialLoads > InterstitialShows) InterstitialShows++; }

	/// <summary>
	/// The anchor and the x, y position are ignored in this stub, which only records the banner;
	/// the plug-in places the banner on screen by them.
	/// </summary>
	public GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size) { return Add (size); }
	public GoogleMobileAdBanner CreateAdBanner (int x, int y, GADBannerSize size) { return Add (size); }

	GoogleMobileAdBanner Add (GADBannerSize size) {
		var banner = new GoogleMobileAdBanner (++nextId, size);
		Banners [banner.id] = banner;
		return banner;
	}

	public void DestroyBanner (int id) {
		if (Banners.TryGetValue (id, out var banner)) banner.Hide ();
		Banners.Remove (id);
	}
}
