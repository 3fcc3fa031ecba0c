/*
 * Plays radio clips on this object's one AudioSource. One handler cycles through two siren clips
 * and silence, another plays a single clip, and the talk handler toggles the talk clip, stopping
 * the menu music when it starts from silence. Because the source is shared, each new clip replaces
 * whatever was playing.
 */
using UnityEngine;

public class RadioSetContoller : MonoBehaviour {

    public AudioClip firstSound1;
    public AudioClip firstSound2;
    public AudioClip secondSound;
    public AudioClip talkSound;

    /// <summary>
    /// Position in the siren cycle: 0 plays the first clip next, 1 plays the second, and 2 stops.
    /// </summary>
    int sirenNumber;

	// Use this for initialization
	void Start () {
        sirenNumber = 0;
    }
	
	public void PlayFirstSound()
    {
        switch (sirenNumber)
        {
            case 0:
                GetComponent<AudioSource>().clip = firstSound1;
                sirenNumber = 1;
                GetComponent<AudioSource>().Play();
                break;

            case 1:
                GetComponent<AudioSource>().clip = firstSound2;
                sirenNumber = 2;
                GetComponent<AudioSource>().Play();
                break;

            // The third press stops playback and resets the cycle, so presses go clip 1, clip 2,
            // silence, clip 1.
            case 2:
                GetComponent<AudioSource>().clip = firstSound1;
                sirenNumber = 0;
                GetComponent<AudioSource>().Stop();
                break;
        }
    }

    public void PlaySecondSound()
    {
        GetComponent<AudioSource>().clip = secondSound;
        GetComponent<AudioSource>().Play();
    }

    public void PlayTalkSound()
    {
        // While talk is playing, a press stops it. While a different clip plays, the press
        // switches to talk and leaves the menu music alone.
        if (GetComponent<AudioSource>().isPlaying)
        {
            if (GetComponent<AudioSource>().clip == talkSound)
            {
                GetComponent<AudioSource>().Stop();
            }
            else
            {
                GetComponent<AudioSource>().clip = talkSound;
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            GameObject.Find("MenuMusic").GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().clip = talkSound;
            GetComponent<AudioSource>().Play();
        }

    }

}
