/*
 * Player-triggered point that, on entry, either ends the level (calls Timeroff(false), shows and
 * hides object sets, starts GameManager's LevelComplete with 4) or adds Increase_time to the level
 * clock.
 */
using UnityEngine;

public class PointOfInterest : MonoBehaviour {
	public bool completecall ;
	public GameObject[] active_object ;
	public GameObject[] deactivate_object ;
	public bool timeincrease ;
	public int Increase_time = 30;
	private GameManager gm ;
	// Use this for initialization
	void Start () {
		// OnTriggerEnter uses gm, so a scene with no object named GameManager fails on the first
		// player entry.
		gm = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			// completecall is checked first, so a point with both flags set only completes the
			// level and never adds time.
			if(completecall)
			{
				gm.Timeroff (false);
				for(int I = 0 ; I < active_object.Length ; I++)
				{
					active_object [I].SetActive (true);
				}
				for(int J = 0 ; J < deactivate_object.Length ; J++)
				{
					deactivate_object [J].SetActive (false);
				}
				gm.StartCoroutine("LevelComplete",4);
			}
			else if(timeincrease)
			{
				gm.Level_clockTime += Increase_time ;
				gm.timerTickSound.SetActive(false);
				gm.TimerParticle.SetActive (true);
				// Disabling itself makes the time bonus one-shot.
				gameObject.SetActive (false);
			}	
		}}
}
