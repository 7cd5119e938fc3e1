using UnityEngine;

namespace UnityStandardAssets.Utility {

	/// <summary>
	/// The objective arrow: turns to the current target; IncrementTarget moves on and stays on the last.
	/// </summary>
	public class LookAt : MonoBehaviour {

		public Transform[] targets;
		int current;

		void Update () {
			transform.LookAt (targets [current]);
		}

		public void IncrementTarget () {
			if (current < targets.Length - 1) {
				current++;
			}
		}
	}
}
