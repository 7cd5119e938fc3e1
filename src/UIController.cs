/*
 * Manages the level's UI and game speed. It switches panels and sets Time.timeScale to 0 to freeze
 * play or 1 to run it when pausing, resuming, finishing, failing or showing hints. Restart and
 * LoadNextLevel only set a flag and show the loading panel. loadingmethod starts loadlevel once
 * the loading slider reaches 1, and loadlevel then picks the scene from next, restart and main, in
 * that order. EnableCar and DisableCar swap between on-foot and driving: they swap HUDs, toggle
 * the car's scripts and tag, switch the GameManager's arrow, and move the other characters.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.UI;
using System.Collections.Generic;
public class UIController : MonoBehaviour {
	public GameManager gameManager;

	public float setTimeScale;
	public GameObject InGameUI, PausePanel, LevelCompleteP, LevelFailedP,briefPanel,levelStartPanel,loading;
    
    public GameObject PauseButton;
    public float direction;
    public GameObject helpText1,HoverControls,FlyControls;
	public Slider thrusterForce;
	public bool isHover;
	public Sprite hover,Jet;
	public Button Flymode;
    public int nextlevel;

    public float paragliderForceZ;
    public bool paraOpened;
    public bool canOpenPara,dropped,successfulDrop;
    public GameObject personCam; 
    public GameObject person;
    public GameObject car;

    public static int characternumber;

    public GameObject TD_HUD, car_HUD, cam;

    public GoogleAnalyticsV4 gv;

    public Slider loadingslider;
    public bool restart, next, main;

    public GameObject unityads;

    /// <summary>
    /// The int becomes a float, so only whole speeds can be set this way, such as 0 to freeze and 1
    /// for normal speed.
    /// </summary>
    public void TimeSet(int time)
    {
        Time.timeScale = time;

    }
    void Start()
    {
       
        // GameObject.Find matches by object name, so a scene without an object named GAv4 makes
        // this line throw before the time scale is set.
        gv = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
        gv.LogScreen(Application.loadedLevelName);

        // Time.timeScale is global and survives scene loads, so Start resets it to the inspector
        // value.
        Time.timeScale = setTimeScale;//0.1f to 10 give dynamic time
	}


	void Update() {
	
    }
	
    public void HintOk(){

		GetComponent<AudioSource>().Play();

	
		briefPanel.SetActive(false);

	}
  
	public void StartLevel(){
		
        GetComponent<AudioSource>().Play();

        Time.timeScale = 1f;
        InGameUI.SetActive(true);
	
		levelStartPanel.SetActive(false);


        StartLevelsub();
	}

    public void StartLevelsub()
    {
        // The pause state is set and then undone in the same call, so the only lasting result is
        // time scale 1, InGameUI shown and PausePanel hidden.
        Time.timeScale = 0f;
        InGameUI.SetActive(false);
        PausePanel.SetActive(true);
        
        Time.timeScale = 1f;
        InGameUI.SetActive(true);

        PausePanel.SetActive(false);
    }
	public void PauseGame(){

		GetComponent<AudioSource>().Play();

		Time.timeScale = 0f;

		// Disabling the main camera's AudioListener silences scene audio while paused, and
		// ResumeGame turns it back on.
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioListener>().enabled = false;

		InGameUI.SetActive(false);

		PausePanel.SetActive(true);

        // When the ShowAds key was never saved it reads as 1, so the pause interstitial shows by
        // default.
        if (PlayerPrefs.GetInt("ShowAds", 1) == 1)
        {
            AlternateAdCall.CallInterstitialAd("Pause");
        }
	}
	public void ResumeGame(){

		GetComponent<AudioSource>().Play();

		Time.timeScale = 1f;

		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioListener>().enabled = true;

		InGameUI.SetActive(true);

		PausePanel.SetActive(false);

	
	}


    public void loadingmethod()
    {
        // The load begins only when the slider value is exactly 1, so any lower value returns
        // without doing anything.
        if (loadingslider.value == 1)
        {

            StartCoroutine(loadlevel());
        }
    }
    public IEnumerator loadlevel()
    {
        // WaitForSeconds counts scaled time and would never finish at time scale 0, which is why
        // Restart and LoadNextLevel set the scale to 1 first.
        yield return new WaitForSeconds(2f);

        // next is checked before restart and main, so if several flags are set next wins, and if
        // none is set nothing loads.
        if (next)
        {
            // Scene 10 wraps back to scene 0. From scene 4, next loads scene 5.
            if (Application.loadedLevel == 10)
            {
                Application.LoadLevel(0);
            }
            else
            {
                Application.LoadLevel(Application.loadedLevel + 1);
            }
        }

        else if (restart)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (main)
        {
            Application.LoadLevel(0);
        }

        

    }
    public void Restart()
    {
        loading.SetActive(true);
        GetComponent<AudioSource>().Play();

        Time.timeScale = 1f;
        restart = true;
    }

	/// <summary>
	/// Unlike Restart and LoadNextLevel, this loads scene 0 at once and skips the loading panel and
	/// the two-second wait.
	/// </summary>
	public void BackToMM(){

		GetComponent<AudioSource>().Play();

		Time.timeScale = 1f;
        main = true;
		Application.LoadLevel(0);

	}

    public void LoadNextLevel()
    {
		Time.timeScale = 1f;
        next = true;
		loading.SetActive(true);
		
	}

	public void LevelComlete(){
        // A missing LevelsUnlocked key reads as 0. On scene 3 with a stored value of 3 it becomes
        // 4, while a stored 5 is left as it is, and scene 10 never raises it.
        if (PlayerPrefs.GetInt("LevelsUnlocked") <= Application.loadedLevel && Application.loadedLevel < 10)
        {
            PlayerPrefs.SetInt("LevelsUnlocked", Application.loadedLevel+1);
        }
        LevelCompleteP.SetActive(true);
		InGameUI.SetActive(false);
		// Time is frozen before the video ad starts, so the level stays stopped behind the
		// complete panel.
		Time.timeScale = 0f;
        unityads.GetComponent<UnityAdsSample>().ShowUnityVideo();
    }

	public void LevelFailed(){

		LevelFailedP.SetActive(true);

		InGameUI.SetActive(false);

		Time.timeScale = 0f;
        unityads.GetComponent<UnityAdsSample>().ShowUnityVideo();
	}

	/// <summary>
	/// A hint panel freezes time while open, and LockpickHintOK below restores speed 1 when it
	/// closes.
	/// </summary>
	public void ShowLockpickHint(GameObject panel){
        Time.timeScale = 0f;
		panel.SetActive(true);
	}

	public void LockpickHintOK(GameObject panel){
        Time.timeScale = 1f;
        panel.SetActive(false);
	}

	public void DisableGameobject(GameObject go){

		go.SetActive(false);

	}

	public void EnableGameobject(GameObject go){

		go.SetActive(true);

	}

	public void PunchDown(){

        // The press is forwarded to whichever character CharacterManager currently marks as
        // active.
        CharacterManager.currentCharacter.GetComponent<PlayerScript>().PunchDown();

	}

	public void PunchUp(){

        CharacterManager.currentCharacter.GetComponent<PlayerScript>().PunchUp();

	}

	public void FireButton(){

		// The weapon is found by the object name ThirdPersonController on every press, not through
		// the current character.
		GameObject.Find("ThirdPersonController").GetComponent<WeaponManagerScript>().FireButton();

	}

    public void DisableCar()
    {
        car_HUD.SetActive(false);
        TD_HUD.SetActive(true);

        // The car's scripts are turned off before the character is unparented and shown again, so
        // the car stops responding to input as the player leaves.
        DisableCarScripts();
        CharacterManager.currentCharacter.transform.parent = null;
        CharacterManager.currentCharacter.SetActive(true);

        // On foot the passenger door collider is off and the car is tagged Car. EnableCar reverses
        // both and uses the tag PlayerCar.
        car.transform.FindChild("PassengerDoor").GetComponent<BoxCollider>().enabled = false;
        car.gameObject.tag = "Car";

        PlayersExitCar();

        // Walking uses the 2D arrow and driving uses the 3D arrow, and each of these methods turns
        // the other arrow off.
        gameManager.use2DArrow = true;
        gameManager.arrow2D.useArrow = true;

        gameManager.arrow2D.gameObject.SetActive(true);
        gameManager.arrow.gameObject.SetActive(false);
    }
    public void EnableCar()
    {
        TD_HUD.SetActive(false);
        car_HUD.SetActive(true);

        EnableCarScripts();
        car.transform.FindChild("PassengerDoor").GetComponent<BoxCollider>().enabled = true;
        car.gameObject.tag = "PlayerCar";

        PlayersEnterCar();

        gameManager.use2DArrow = false;
        gameManager.arrow2D.useArrow = false;

        gameManager.arrow2D.gameObject.SetActive(false);
        gameManager.arrow.gameObject.SetActive(true);

    }

    public void EnableCarScripts()
    {
        // With drag 0 the car moves freely while driven, and DisableCarScripts sets it to 1 so an
        // empty car slows down.
        car.GetComponent<Rigidbody>().drag = 0;

        // GetComponents reads only the scripts on the car object itself, and every one of them is
        // switched, not just the driving script.
        MonoBehaviour[] m = car.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour b in m)
        {
            b.enabled = true;
        }
    }

    public void DisableCarScripts()
    {
        car.GetComponent<Rigidbody>().drag = 1;

        MonoBehaviour[] m = car.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour b in m)
        {
            b.enabled = false;
        }
    }

    public void PlayersEnterCar()
    {
        // Only the two characters not being controlled are sent to the passenger door, with a
        // stopping distance of 1. If currentCharacter matches none of the three, nothing changes.
        if (CharacterManager.currentCharacter == CharacterManager.character1)
        {
            CharacterManager.character2.GetComponent<AICharacterControl>().target = car.transform.FindChild("PassengerDoor").transform;
            CharacterManager.character2.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 1;

            CharacterManager.character3.GetComponent<AICharacterControl>().target = car.transform.FindChild("PassengerDoor").transform;
            CharacterManager.character3.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 1;
        }
        else if (CharacterManager.currentCharacter == CharacterManager.character2)
        {
            CharacterManager.character1.GetComponent<AICharacterControl>().target = car.transform.FindChild("PassengerDoor").transform;
            CharacterManager.character1.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 1;

            CharacterManager.character3.GetComponent<AICharacterControl>().target = car.transform.FindChild("PassengerDoor").transform;
            CharacterManager.character3.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 1;
        }
        else if (CharacterManager.currentCharacter == CharacterManager.character3)
        {
            CharacterManager.character1.GetComponent<AICharacterControl>().target = car.transform.FindChild("PassengerDoor").transform;
            CharacterManager.character1.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 1;

            CharacterManager.character2.GetComponent<AICharacterControl>().target = car.transform.FindChild("PassengerDoor").transform;
            CharacterManager.character2.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 1;
        }


    }

    public void PlayersExitCar()
    {
        // All three characters, the current one included, are unparented, shown and told to follow
        // the current character at a stopping distance of 3.
        CharacterManager.character1.GetComponent<AICharacterControl>().target = CharacterManager.currentCharacter.transform;
        CharacterManager.character1.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 3;
        CharacterManager.character1.transform.parent = null;
        CharacterManager.character1.SetActive(true);

        CharacterManager.character2.GetComponent<AICharacterControl>().target = CharacterManager.currentCharacter.transform;
        CharacterManager.character2.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 3;
        CharacterManager.character2.transform.parent = null;
        CharacterManager.character2.SetActive(true);

        CharacterManager.character3.GetComponent<AICharacterControl>().target = CharacterManager.currentCharacter.transform;
        CharacterManager.character3.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 3;
        CharacterManager.character3.transform.parent = null;
        CharacterManager.character3.SetActive(true);
    }
}
