using UnityEngine;

namespace UnityStandardAssets.Utility {

	/// <summary>
	/// The HUD arrow: its z angle points toward the target as seen from the current character.
	/// </summary>
	public class LookAt2D : MonoBehaviour {

		public bool useArrow = true;
		public Transform target;

		void Update () {
			if (useArrow) {
				Vector3 way = target.position - CharacterManager.currentCharacter.transform.position;
				transform.eulerAngles = new Vector3 (0, 0, -Mathf.Atan2 (way.x, way.z) * Mathf.Rad2Deg);
			}
		}
	}
}
