/*
 * Fills the whole screen with one background texture chosen once at Start from the saved language:
 * "eng" selects back, and any other value, including an unset key, selects back_rus.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class final_back_s : MonoBehaviour
{
	public Texture2D back;
	public Texture2D back_rus;
	private string language;
		
	public virtual void Start ()
	{
        language = PlayerPrefs.GetString("language");

    }
	
	public virtual void FixedUpdate ()
	{
	}
	
	public virtual void OnGUI ()
	{
		GUI.depth = 0;
        if (language == "eng") GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), back);
        else GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), back_rus);
    }
	
	public virtual void Main ()
	{
	}
	
}
