using UnityEngine;

public class inapp_back_s : MonoBehaviour {
	public 	Texture2D image;
		
	private 	float x;
	private 	float y;
		
	private 	float width;
	private 	float height;
		
	//функция срабатывает при загрузке игры (или при запуске префаба)
	public void Start () {

	}

	//вызывается внутри каждого кадра рендера
	public void FixedUpdate () {
		// Centered panel, 1/1.15 of the screen height wide and half that tall. 1080 high gives
		// about 939 x 470.
		width = Screen.height / 1.15f;
		height = width * 0.5f;
			
		x = Screen.width / 2 - width / 2;
		y = Screen.height / 2 - height / 2;
	}	
	
	public void OnGUI (){
		GUI.depth = -2000;
        GUI.DrawTexture(new Rect(x , y, width, height),  image );
	}		
}
