using UnityEngine;

/// <summary>
/// A shot hits the enemy that the player's trigger touches.
/// </summary>
public class WeaponManagerScript : MonoBehaviour {

	public int damage = 100;
	HealthManager target;

	void OnTriggerEnter (Collider col) {
		if (col.GetComponent<HealthManager> ()) {
			target = col.GetComponent<HealthManager> ();
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.GetComponent<HealthManager> () == target) {
			target = null;
		}
	}

	public void FireButton () {
		GetComponent<AudioSource> ().Play ();
		if (target) {
			target.TakeDamage (damage);
		}
	}
}
