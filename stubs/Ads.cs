// Stand-ins for the ad networks (Unity Ads, Chartboost, the AdMob and interstitial wrappers): no
// network; they print what a device would show.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isInitialized;
		public static void Initialize (string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady (string placementId = null) { return isInitialized; }
		public static void Show (string placementId = "video", ShowOptions options = null) {
			Debug.Log ("Unity Ads shows " + placementId);
			// The callback runs at once inside Show and returns Finished whenever Initialize was
			// called, unlike Unity Ads, where it comes after the ad closes and can be Skipped.
			if (options != null) options.resultCallback (isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

namespace ChartboostSDK {
	public class CBLocation {
		public string name;
		public static CBLocation locationFromName (string name) { return new CBLocation { name = name }; }
	}

	public static class Chartboost {
		public static void cacheInterstitial (CBLocation location) { Debug.Log ("Chartboost caches an interstitial at " + location.name); }
		public static void showInterstitial (CBLocation location) { Debug.Log ("Chartboost shows an interstitial at " + location.name); }
	}
}

public class AdmobAds : MonoBehaviour {
	public void ShowBanner () { Debug.Log ("AdMob shows a banner"); }
	public void ShowInterstitial () { Debug.Log ("AdMob shows an interstitial"); }
	public bool IsInterstitialAvailable () { return false; }
}

public class InterstitialAdTest : MonoBehaviour {
	bool loaded;
	public void LoadInterstitial () { loaded = true; }
	public void ShowInterstitial () {
		if (loaded) Debug.Log ("InterstitialAdTest shows an interstitial");
		loaded = false;
	}
}
