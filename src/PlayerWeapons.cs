/*
 * Shows or hides the pistol object on the first-person rig.
 */
using UnityEngine;

public class PlayerWeapons : MonoBehaviour {

	public GameObject pistol;

	public void changeGunToPistol () {
		pistol.SetActive (true);
	}

	public void noGun () {
		pistol.SetActive (false);
	}
}
