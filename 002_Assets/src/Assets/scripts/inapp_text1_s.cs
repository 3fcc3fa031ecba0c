/*
 * Draws a thin, language-dependent caption above screen centre: eng selects image and any other
 * value selects image_rus. The language is read once in Start.
 */
using UnityEngine;

public class inapp_text1_s : MonoBehaviour {
	public 	Texture2D image;
	public	Texture2D image_rus;
		
	private 	float x;
	private 	float y;
		
	private 	float width;
	private 	float height;	
		
	private 	string language;
		
	//функция срабатывает при загрузке игры (или при запуске префаба)
	public void Start () {
		language = PlayerPrefs.GetString("language");
	}

	//вызывается внутри каждого кадра рендера
	public void FixedUpdate () {
		// For a 1920x1080 screen: 720 wide, 43.2 tall, x=600, y=259.2.
		width = Screen.height / 1.5f;
		height = width * 0.06f;
			
		x = Screen.width / 2 - width / 2;
		y = Screen.height / 2 - height *6.5f;
	}	
	
	public void OnGUI (){
		if(language == "eng")
	      GUI.DrawTexture(new Rect(x , y, width, height),  image );
		else
		  GUI.DrawTexture(new Rect(x , y, width, height),  image_rus );	
	}		
}
