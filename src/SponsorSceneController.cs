/*
 * Holds the sponsor scene for about six seconds, then loads the next scene in build order.
 */
using UnityEngine;
using System.Collections;

public class SponsorSceneController : MonoBehaviour
{
    private int currentTime;
    private bool timerRunning;

    void Awake()
    {
        currentTime = 0;
    }

    void Update()
    {
        // Counts from 0 to 5 through one-second coroutine waits, each started only after the last
        // ended; at 6 the load runs.
        if (currentTime <= 5)
        {
            if (!timerRunning)
            {
                StartCoroutine(WaitUntilNextPlay());
                timerRunning = true;
            }
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    IEnumerator WaitUntilNextPlay()
    {
        yield return new WaitForSeconds(1f);
        currentTime++;
        timerRunning = false;
    }
}
