/*
 * Plays the sound on every enable, defaulting to its own AudioSource.
 */
using UnityEngine;

public class PlayAudio : MonoBehaviour
{

    public AudioSource audio;



    private void OnEnable()
    {
        if (audio == null)
        {
            audio = GetComponent<AudioSource>();
        }
        audio.Play();
    }

}
