/*
 * Dims the whole screen with the black texture at 80% opacity, drawn at depth -1000 so the option
 * controls draw over it.
 */
using UnityEngine;

[System.Serializable]
public class options_set_s : MonoBehaviour
{
	public Texture2D black;
	public GUIStyle font;
	private string language;

	public virtual void Start () 
	{
	language=PlayerPrefs.GetString("language");
	}
	
	public virtual void FixedUpdate (){}
	
	public virtual void OnGUI () 
	{
		GUI.depth=-1000;
		GUI.color=new Color(1,1,1,0.8f);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),black);
	}
}
