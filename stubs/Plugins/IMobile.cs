// Stand-in for the i-mobile ad plug-in. No ad is fetched: it keeps the spots registered and started, the
// spots shown and the inline views with their visibility.
using System.Collections.Generic;
using UnityEngine;

public class IMobileSdkAdsUnityPlugin : Singleton<IMobileSdkAdsUnityPlugin>
{
	public enum AdType { AdTypeBanner, AdTypeBigBanner, AdTypeMediumRectangle }
	public enum AdAlignPosition { AdAlignPositionLeft, AdAlignPositionCenter, AdAlignPositionRight }
	public enum AdValignPosition { AdValignPositionTop, AdValignPositionMiddle, AdValignPositionBottom }

	public readonly HashSet<string> Registered = new HashSet<string> ();
	public readonly HashSet<string> Started = new HashSet<string> ();
	public readonly List<string> Shown = new List<string> ();
	public readonly List<string> Observers = new List<string> ();
	public readonly Dictionary<int, bool> ViewVisible = new Dictionary<int, bool> ();
	int nextViewId;

	public static void register (string publisherId, string mediaId, string spotId) { instance.Registered.Add (spotId); }
	public static void registerInline (string publisherId, string mediaId, string spotId) { instance.Registered.Add (spotId); }
	public static void registerFullScreen (string publisherId, string mediaId, string spotId) { instance.Registered.Add (spotId); }
	public static void addObserver (string gameObjectName) { instance.Observers.Add (gameObjectName); }

	public static void start (string spotId) {
		if (instance.Registered.Contains (spotId)) instance.Started.Add (spotId);
	}

	public static void show (string spotId) {
		if (instance.Started.Contains (spotId)) instance.Shown.Add (spotId);
	}

	/// <summary>
	/// Ad type and alignment are ignored in this stub, which only records the view's visibility;
	/// the plug-in sizes and places the inline ad by them.
	/// </summary>
	public static int show (string spotId, AdType type, AdAlignPosition align, AdValignPosition valign, bool visible) {
		show (spotId);
		int id = ++instance.nextViewId;
		instance.ViewVisible [id] = visible;
		return id;
	}

	public static void setVisibility (int viewId, bool visible) {
		if (instance.ViewVisible.ContainsKey (viewId)) instance.ViewVisible [viewId] = visible;
	}
}
