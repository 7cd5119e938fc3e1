/*
 * Drives the main menu. Start logs the screen to analytics, resets the time scale and enables
 * level buttons up to the saved unlock count, while the button handlers switch between the main
 * and level-selection panels. Update ends the opening loading splash once its bar fills. A level
 * loads in two steps: LoadParticularLevel stores leveltoload, then Checkloadcomplete starts
 * LoadingLevel once the level-selection bar is full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

	public GameObject MainPanel,LevelSelectionPanel;
	public GameObject[] LevelsButton;
	public GameObject LoadingSplash,LoadingSplash_levelselection;
	public GameObject[] LockSprites;
	private int MaxLevelsUnlocked;
	public GameObject logo;
	public int soundCheck;
	public GoogleAnalyticsV4 gv;
	public GameObject fireComplex;

	public Slider loadingbar;
	public Slider loadingbar_levelselction;

	public bool loadend;

	public int leveltoload;

	public float speedload=0.1f;
	// Use this for initialization
	void Start()
	{
		gv = GameObject.Find ("GAv4").GetComponent<GoogleAnalyticsV4> ();
		gv.LogScreen (Application.loadedLevelName);

	
		// WaitForSeconds in this class uses scaled time, so a time scale left at 0 by an earlier
		// scene would stall every delay here.
		Time.timeScale = 1;

		// With no saved value, only the first button is enabled; a saved value of 3 enables
		// buttons 0 to 2.
		MaxLevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked",1);

		for(int i=0;i<MaxLevelsUnlocked;i++)
		{
			LevelsButton[i].GetComponent<Button>().interactable = true;
		}
	}

	IEnumerator EndLoading ()
	{
		yield return new WaitForSeconds (4);
		LoadingSplash.SetActive (false);
		BackToMainPanel ();
	}
	
	void Update()
	{
		// loadend makes this start EndLoading only once, on the first frame the bar is full.
		if (loadingbar.value == 1 && loadend == false) {
			StartCoroutine ("EndLoading");
			loadend = true;
		}
	}

	public void Play()
	{
		GetComponent<AudioSource>().Play();

		MainPanel.SetActive(false);
		LevelSelectionPanel.SetActive (true);
		loadingbar.value = 0;
		AlternateAdCall.CallInterstitialAd("LevelSelection");

	}
	public void PlayButtonAdCall()
	{
		AlternateAdCall.CallInterstitialAd("LevelSelection");

	}


	public void More()
	{
		GetComponent<AudioSource>().Play();

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void Rate()
	{
		GetComponent<AudioSource>().Play();
       	Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.trainingschool");
	}

	public void BackToMainPanel()
	{
		GetComponent<AudioSource>().Play();
		logo.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		LevelSelectionPanel.SetActive (false);
        MainPanel.SetActive(true);
	}

	public void Checkloadcomplete(){
		Debug.Log ("1");
		// This acts only when the bar is exactly 1, and it relies on leveltoload having been set
		// by LoadParticularLevel beforehand.
		if (loadingbar_levelselction.value == 1) {

			
			StartCoroutine ("LoadingLevel", leveltoload);
		
			Debug.Log ("2");
		}
	}

	public void LoadParticularLevel(int levelNo)
	{
		GetComponent<AudioSource>().Play();

		Time.timeScale = 1;
		MainPanel.SetActive(false);
		LoadingSplash_levelselection.SetActive (true);

		leveltoload = levelNo;
    }
	
	IEnumerator LoadingLevel(int lvlNo)
	{
		yield return new WaitForSeconds(2);
		LevelSelectionPanel.SetActive (false);
		// lvlNo is used as a scene build index, so the number passed from a button must match the
		// scene's position in the build settings.
		Application.LoadLevel(lvlNo);
		
        
    }
}
