/*
 * Runs one level's rules. Each frame, Update checks the win conditions (all enemies defeated or
 * all items collected) and, while allowTimer is set, counts the level clock down through
 * LevelTimer. Winning or running out of time starts the LevelComplete or LevelFailed coroutine.
 * Both share the ended flag, so only the first one to run acts: it freezes the timer, then after a
 * delay tells the UIController and mutes audioToDisable. Playerchange swaps between the third- and
 * first-person rigs, HUDs and weapons, and Thunder flashes the ambient light in an endless loop on
 * rain levels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class GameManager : MonoBehaviour {

	public GameObject UIController;
	public GameObject Canvas;
	public GameObject gameplayAmbience1, gameplayAmbience2;
	public GameObject alarmSound;
	public GameObject alarmLights;
	public GameObject detectedSplash;
	bool timeLowSoundStarted; // tracks whether the time low sound has started
	public GameObject timerTickSound;
	
	public bool explode;
	public GameObject explosion;
	bool exploded;
	public Text timerText;
	public float Level_clockTime;
	public bool allowTimer;
	public AudioSource[] audioToDisable;

	public bool ended;

	public int levelEnemies;
	public int enemiesDefeated;
	public bool completeIfEnemiesDefeated;
	
	public LookAt arrow;
    public LookAt2D arrow2D;
    public static int character_number;
    public bool arrowupdated;
    public bool use2DArrow = true;

	public bool itemCollectionLevel;
	public int totalItemsToCollect;
	public int itemsCollected;

	public GameObject firspersonplayer;
	public GameObject Firstpersonwhole;
	public GameObject FpsCamera;
	public GameObject ThirdPersonPlayer;
	public GameObject ThirdCamera;
	public PlayerWeapons wp;
	public GameObject TimerParticle;

	public GameObject ThirdpersonHud;
	public GameObject Firstpersonhud;
	public Text Currentenemydeath;
	public bool rain,isEnemies;
	void Start () {

		if (rain) {
			StartCoroutine ("Thunder"); 
		}
		if (isEnemies) {
			Currentenemydeath.text = enemiesDefeated.ToString () + " / " + levelEnemies.ToString ();
		}
		timeLowSoundStarted = false;
		ended = false;

		// The first-person rig starts hidden and parented to the third-person player, so it
		// travels with that player until Playerchange detaches it.
		Firstpersonwhole.SetActive (false);
		Firstpersonwhole.transform.parent = ThirdPersonPlayer.transform;
	
	}

	public void Timeroff(bool timer){
		allowTimer = timer;
	}

	IEnumerator Thunder(){
		// Random.Range with ints excludes the upper bound, so flashes come 5 to 9 seconds apart.
		// Realtime waits keep the storm going even when Time.timeScale is 0.
		yield return new WaitForSecondsRealtime (Random.Range(5,10));
		RenderSettings.ambientLight = Color.white;
		yield return new WaitForSecondsRealtime (0.1f);
		RenderSettings.ambientLight = Color.grey;
		yield return new WaitForSecondsRealtime (0.1f);
		RenderSettings.ambientLight = Color.white;
		yield return new WaitForSecondsRealtime (0.1f);
		RenderSettings.ambientLight = Color.grey;
		// Restarting itself makes the flashes repeat for as long as this component runs the
		// coroutine.
		StartCoroutine ("Thunder");
	}

	public void Playerchange(){
		if (ThirdPersonPlayer.activeSelf) {
			//change to FirstPerson
			ThirdPersonPlayer.transform.parent = firspersonplayer.transform;
			ThirdCamera.transform.parent = firspersonplayer.transform;
			// Zeroing the rotation before unparenting leaves the first-person rig upright in world
			// space, whichever way the third-person model was facing.
			Firstpersonwhole.transform.eulerAngles = new Vector3 (0, 0, 0);
			Firstpersonwhole.transform.parent = null;
			Firstpersonwhole.SetActive (true);
			wp.changeGunToPistol ();
			ThirdPersonPlayer.SetActive (false);
			ThirdCamera.SetActive (false);
			ThirdpersonHud.SetActive (false);
			Firstpersonhud.SetActive (true);
		} 
		else {
			ThirdPersonPlayer.transform.parent = null;
			ThirdCamera.transform.parent = null;
			Firstpersonwhole.transform.parent = ThirdPersonPlayer.transform;
		ThirdPersonPlayer.SetActive (true);
		wp.noGun ();
		Firstpersonwhole.SetActive (false);
		ThirdCamera.SetActive (true);
			ThirdpersonHud.SetActive (true);
			Firstpersonhud.SetActive (false);
		}
	}
	void Update ()
	{

		// This check ignores ended, so once the counts match it restarts LevelComplete every
		// frame. The ended check inside LevelComplete turns every call after the first into a
		// no-op.
		if(completeIfEnemiesDefeated && levelEnemies == enemiesDefeated) {
			StartCoroutine("LevelComplete", 2f);
		}
		if (itemCollectionLevel && !ended) {
			if (totalItemsToCollect == itemsCollected) {
				StartCoroutine ("LevelComplete", 2f);
			}
		} 

		if(allowTimer) {
			LevelTimer();
			// Failure fires below one second rather than at zero, so the display already reads
			// 00:00 at that moment. Clearing allowTimer afterwards makes this block run only once.
			if(Level_clockTime < 1) {
				if(explode && !exploded) {
					explosion.SetActive(true);
					exploded = true;
				}
				if(!ended) {
					StartCoroutine(LevelFailed(2));
				}
				timerTickSound.SetActive(false);
				allowTimer = false;
			}
		}
    }

	IEnumerator DisableAllAudio() {
		yield return new WaitForSeconds(3);
		GameObject.FindGameObjectWithTag("MainCamera").SetActive(false);
	}

	public IEnumerator LevelComplete(float delayTime) {
		if (!ended) {
			Debug.Log("LevelCompleeeeete");
			ended = true;

			if (GameObject.FindGameObjectWithTag("Player") && 
			    GameObject.FindGameObjectWithTag("Player").GetComponent<ThirdPersonUserControl>()) {
				GameObject.FindGameObjectWithTag("Player").GetComponent<ThirdPersonUserControl> ().ismove = false;
			}

			allowTimer = false;
			// WaitForSeconds uses scaled time, so this delay stretches or stalls if Time.timeScale
			// changes during it.
			yield return new WaitForSeconds(delayTime);
			UIController.GetComponent<UIController>().LevelComlete();
			DisableAudio();
			timerTickSound.SetActive(false);
		}
	}
	
	public IEnumerator LevelFailed(float delayTime) {
		if (!ended) {
			ended = true;
		
		allowTimer = false;

			yield return new WaitForSeconds(delayTime);
        	UIController.GetComponent<UIController>().LevelFailed();
        	DisableAudio();
        	timerTickSound.SetActive(false);
		}
	}
	
	public void LevelTimer() {

			if (Level_clockTime > 0) {
				Level_clockTime -= Time.deltaTime;
			}

		// The cast binds before % and /, so the clock is truncated to whole seconds first: 83.7
		// becomes 83, which is 1 minute and 23 seconds and is shown as 01:23.
		int seconds = (int)Level_clockTime % 60;
		int minutes = (int)Level_clockTime / 60;
		
		// This fires on the first frame the truncated clock reads 0:22, which means the clock is
		// between 22 and 23 seconds. timeLowSoundStarted stops it from repeating during that
		// second.
		if(minutes == 0 && seconds == 22 && !timeLowSoundStarted) {
			timeLowSoundStarted = true;
			timerText.color = Color.red;
			timerTickSound.SetActive(true);
		}
		timerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
    }

	public void DisableAudio() {
		foreach(AudioSource a in audioToDisable) {
			// The sources are left enabled and only silenced by setting their volume to zero.
			a.volume = 0;
		}
	}
}
