using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndCutscene : MonoBehaviour
{
    public GameObject[] DisableBeforeCutscene;
    public GameObject[] EnableAfterCutscene;
    public GameObject[] DisableAfterCutscene;
    public float cutsceneTime;
    public float setTimeScale;
    public float timeScaleAtStart = 1;
    private Coroutine cutsceneCoroutine;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = timeScaleAtStart;
        foreach (GameObject g in DisableBeforeCutscene)
        {
            g.SetActive(false);
        }
        cutsceneCoroutine = StartCoroutine(EndCutsceneCoroutine());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator EndCutsceneCoroutine()
    {
        // Waits in scaled time, so timeScaleAtStart stretches it: 4 seconds at 0.5 lasts 8 real
        // seconds, and at 0 it never ends.
        yield return new WaitForSeconds(cutsceneTime);

        foreach (GameObject g in EnableAfterCutscene)
        {
            g.SetActive(true);
        }

        // Runs after the enable loop, so an object listed in both arrays ends up disabled.
        foreach (GameObject g in DisableAfterCutscene)
        {
            g.SetActive(false);
        }

        Time.timeScale = setTimeScale;
    }

    public void Clicked()
    {
        // Stopping the coroutine keeps the end steps from running a second time after a skip.
        if (cutsceneCoroutine != null)
        {
            StopCoroutine(cutsceneCoroutine);
            cutsceneCoroutine = null;
        }
        foreach (GameObject g in EnableAfterCutscene)
        {//enable gameobjects which had to be disabled
            g.SetActive(true);
        }

        foreach (GameObject g in DisableAfterCutscene)
        {//disable gameobjects which had to be enabled
            g.SetActive(false);
        }
        Time.timeScale = setTimeScale;
    }   

}
