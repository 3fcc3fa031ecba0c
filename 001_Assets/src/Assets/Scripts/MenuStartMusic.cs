/*
 * On start, restarts the object named MenuMusic from the beginning if its audio is not playing.
 */
using UnityEngine;

public class MenuStartMusic : MonoBehaviour {

	void Start () {

        GameObject tempGameObject = GameObject.Find("MenuMusic");
        if (tempGameObject.GetComponent<AudioSource>().isPlaying == false)
        {
            tempGameObject.GetComponent<AudioSource>().Stop();
            tempGameObject.GetComponent<AudioSource>().Play();
        }

    }
}
