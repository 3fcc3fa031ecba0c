/*
 * Shows a thank-you and rating request in English when the saved language is "eng" and in Russian
 * otherwise, drawn twice with a 3-pixel shadow offset and scaled to screen height.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class rateme_text_s : MonoBehaviour {
	public GUIStyle font;
	public GUIStyle font_shadow;
	private float font_size;
	private string text;
	private string language;

	public virtual void Start()
	{
		font_size = 800;
		language = PlayerPrefs.GetString("language");
		if (language == "eng")
		{
			text = "Thank you for choosing our game!\nPlease, support us on Google Play!\n\nRATE OUR GAME!";
		}
		else
		{
			text = "Спасибо, что выбрали нашу игру!\nПожалуйста, поддержите нас в\nGoogle Play!\n\nПОСТАВЬТЕ ОЦЕНКУ!";
		}
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	public virtual void OnGUI()
	{
		// font_size is a float, so the scale is fractional, e.g. 1080 / 800 = 1.35, pivoting on
		// the screen centre.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(Screen.width / 2, Screen.height / 2));
		GUI.Label(new Rect(3, 3, Screen.width, Screen.height), text, font_shadow);
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), text, font);
	}
	public virtual void Main()
	{
	}
}
