/*
 * Initializes Unity Ads at start and shows an ad on request, re-initializing and retrying every
 * two seconds until one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class UnityAdsSample : MonoBehaviour {

	const string gameId = "YOUR_GAME_ID";

	void Start () 
	{
		Advertisement.Initialize(gameId, false);
	}

	public string unityadds;
	public void ShowUnityVideo(){ 
	StartCoroutine(ShowAdWhenReady());}

	static UnityAdsSample instance;
	public void ShowUnityAlternate(){
		if (!Advertisement.IsReady()) {
			Advertisement.Initialize(gameId, false);
			// Retries by name after two seconds of scaled game time.
			Invoke("ShowUnityAlternate", 2);
		} else {
			Advertisement.Show();
		}
	}

	IEnumerator ShowAdWhenReady() {
		if (!Advertisement.IsReady()) {
			Advertisement.Initialize(gameId, false);
			// Realtime wait, so the retry still happens when timeScale is zero.
			yield return new WaitForSecondsRealtime(2);
			StartCoroutine("ShowAdWhenReady");
		} else {
			Advertisement.Show();
		}
	}
}
