/*
 * Trigger zone that holds back police while the player is inside it. On entry, each police whose
 * EnemyAI has not detected the player is sent to waypoint[0] at speed 1, loses its circling and
 * gets policehealtstay health, and the active objects are shown. On exit, the active objects are
 * hidden and policeactive waits 2 seconds, then gives those police policehealthintrigger health
 * and speed 0.5. It either re-enables circling or, with sendback, targets waypoint[1].
 */
using UnityEngine;
using System.Collections;

public class stop_police : MonoBehaviour {
    public GameObject[] policestop;
    public int policehealthintrigger = 1000;
    public int policehealtstay = 10;
	public bool playerstaying ;
	public GameObject[] active ;
	public GameObject playertrigger ;
	public bool sendback ;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

	public IEnumerator policeactive()
	{
		yield return new WaitForSeconds (2.0f);
		foreach (GameObject a in policestop) 
		{
			if(!a.GetComponent<EnemyAI>().playerDetected)
			{
				a.GetComponent<Animator> ().SetBool ("Talking", false);
				a.GetComponent<HealthManager> ().health = policehealthintrigger;
				if (!sendback)
				{
					a.GetComponent<RunCirclesNavMesh> ().enabled = true;
				} else 
				{
					a.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl> ().target = a.GetComponent<RunCirclesNavMesh> ().waypoint [1].gameObject.transform;
				}
				a.GetComponent<UnityEngine.NavMeshAgent> ().speed = 0.5f;
			}}
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			playertrigger = col.gameObject ;
			// Cancels a pending policeactive from an earlier exit, so re-entering within 2 seconds
			// keeps the police held.
			StopAllCoroutines ();
			if(GameObject.Find("Image (1)")!= null && GameObject.Find("Image (1)").GetComponent<TweenScale>())
			{
				GameObject.Find ("Image (1)").GetComponent<TweenScale>().enabled=true ;
			}
			foreach(GameObject a in policestop)
			{
				if(!a.GetComponent<EnemyAI>().playerDetected)
				{
					a.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().target = a.GetComponent<RunCirclesNavMesh>().waypoint[0].gameObject.transform;
					a.GetComponent<UnityEngine.NavMeshAgent>().speed = 1.0f;
					a.GetComponent<RunCirclesNavMesh>().enabled = false ;
					a.GetComponent<HealthManager>().health = policehealtstay;
				}
				// Set inside the loop, so it stays false when policestop is empty.
				playerstaying = true ;
			}	
			foreach(GameObject b in active)
			{
				b.SetActive (true) ;
			}
	
		}
	}

	void OnTriggerExit(Collider col)
	{     if(col.gameObject.tag == "Player" && GameObject.Find("Image (1)")!= null && GameObject.Find("Image (1)").GetComponent<TweenScale>())
		{
			GameObject.Find ("Image (1)").GetComponent<TweenScale>().enabled=false ;
		}
		if (col.gameObject.tag == "Player")
		{
			StartCoroutine (policeactive ());
			foreach(GameObject a in active)
			{
				a.SetActive(false);
			}
		}
	}
}
