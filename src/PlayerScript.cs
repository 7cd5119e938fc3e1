using UnityEngine;

/// <summary>
/// A punch hits what the character's trigger touches: a tree takes a hit, an enemy takes the
/// punch damage.
/// </summary>
public class PlayerScript : MonoBehaviour {

	public int punchDamage = 10;
	GameObject touching;

	void OnTriggerEnter (Collider col) {
		touching = col.gameObject;
	}

	void OnTriggerExit (Collider col) {
		if (col.gameObject == touching) {
			touching = null;
		}
	}

	public void PunchDown () {
		GetComponent<Animator> ().SetBool ("Punch", true);
		if (touching) {
			if (touching.GetComponent<TreeScript> ()) {
				touching.GetComponent<TreeScript> ().DamageTree ();
			} else if (touching.GetComponent<HealthManager> ()) {
				touching.GetComponent<HealthManager> ().TakeDamage (punchDamage);
			}
		}
	}

	public void PunchUp () {
		GetComponent<Animator> ().SetBool ("Punch", false);
	}
}
