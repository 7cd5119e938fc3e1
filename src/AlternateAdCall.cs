using UnityEngine;

/// <summary>
/// Interstitials go through the scene's UnityAds object, on the alternate ad path.
/// </summary>
public static class AlternateAdCall {

	public static void CallInterstitialAd(string placement) {
		Debug.Log ("Interstitial ad: " + placement);
		GameObject.Find ("UnityAds").GetComponent<UnityAdsSample> ().ShowUnityAlternate ();
	}
}
