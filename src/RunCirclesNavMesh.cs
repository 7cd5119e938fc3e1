using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// Patrols the waypoints round in a circle, moving on within 1 unit of each.
/// </summary>
public class RunCirclesNavMesh : MonoBehaviour {

	public Transform[] waypoint;
	int current;

	void Update () {
		if (Vector3.Distance (transform.position, waypoint [current].position) < 1) {
			current = (current + 1) % waypoint.Length;
		}
		GetComponent<AICharacterControl> ().target = waypoint [current];
	}
}
