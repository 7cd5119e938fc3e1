using UnityEngine;

/// <summary>
/// An enemy's health. The first time it reaches 0 the enemy is counted as defeated and removed.
/// </summary>
public class HealthManager : MonoBehaviour {

	public int health = 100;
	bool defeated;

	public void TakeDamage (int amount) {
		health -= amount;
		if (health <= 0 && !defeated) {
			defeated = true;
			GameManager gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
			gm.enemiesDefeated++;
			gm.Currentenemydeath.text = gm.enemiesDefeated.ToString () + " / " + gm.levelEnemies.ToString ();
			gameObject.SetActive (false);
		}
	}
}
