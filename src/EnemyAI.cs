using UnityEngine;

/// <summary>
/// A guard that sees the player entering its trigger raises the alarm.
/// </summary>
public class EnemyAI : MonoBehaviour {

	public bool playerDetected;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			playerDetected = true;
			GameManager gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
			gm.alarmSound.SetActive (true);
			gm.alarmLights.SetActive (true);
			gm.detectedSplash.SetActive (true);
		}
	}
}
