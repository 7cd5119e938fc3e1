using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {
    public GameObject activepanel;

	// Use this for initialization
	void Start () {

     StartCoroutine(EndSplash());

        // WaitForSeconds uses scaled time, so a timeScale left at 0 would stall EndSplash() forever.
        Time.timeScale = 1;
    }
	
    IEnumerator EndSplash()
    {
        // The ad is requested at 2 seconds and the menu panel opens at 6 seconds.
        yield return new WaitForSeconds(2);
        AlternateAdCall.CallInterstitialAd("MainMenu");

        yield return new WaitForSeconds(4);
        activepanel.SetActive(true);
        gameObject.SetActive(false);


    }
	// Update is called once per frame
	void Update () {
	
	}
}
