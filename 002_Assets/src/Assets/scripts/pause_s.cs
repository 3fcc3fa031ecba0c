/*
 * Pauses the game on Escape, P or a set_pause call. Once no tag_options object exists, it stops
 * time, spawns options_set and silences every AudioSource it finds.
 */
using UnityEngine;

[System.Serializable]
public class pause_s : MonoBehaviour {
public GameObject options_set;
private Component[] all_audio;
	private int i;
	private string path;
	private int android_pause;
	public pause_s(){

	}
	public void Update () {
		// If an options object already exists, the set_pause flag stays set, and the pause fires
		// as soon as that object is gone.
		if(Input.GetKeyDown ("escape") || Input.GetKeyDown (KeyCode.P) || android_pause == 1)
		if(GameObject.FindGameObjectsWithTag("tag_options").Length == 0)
		{
			Time.timeScale = 0;
			android_pause = 0;
			Instantiate(options_set, new Vector3(0, 0, 0), Quaternion.identity);
			all_audio = FindObjectsOfType<AudioSource>();
			for(i = 0; i < all_audio.Length; i+=1)
			{
				(all_audio[i].GetComponent(typeof(AudioSource)) as AudioSource).volume = 0;
			}
		}
	}

	public void set_pause(){
		android_pause = 1;
	}
}
