/*
 * Places a small square hotspot near the right edge of the screen that sends set_zoom to the
 * event_lines object when it is touched or clicked, and draws nothing itself. Update recomputes
 * the square from screen fractions every frame and starts reading input after a five-frame delay.
 * This hotspot does not check for tag_message popups, and it reacts on every frame a touch or the
 * held mouse button is inside, not only when the press begins.
 */
using UnityEngine;

[System.Serializable]

public class info_zoom_s : MonoBehaviour
{

	public Texture2D button_image;

	// Храним координаты нажатия
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;

	// Храним параметры непосредственно кнопки
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float height;

	// Храним параметры маски
	[HideInInspector]
	public float mask_width;
	[HideInInspector]
	public float mask_height;

	// Храним размер и координаты кнопки
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;

	// Храним параметры маски
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;

	float scale=1;
	float test_x;
	float test_y;
	float test_width;
	float test_height;
	int time;
	int i; 
	float mouse_x;
	float mouse_y;
	int activate;


	event_line_controller_s event_line_controller_s; 


	void Start () 
	{
		x=(Screen.width/2-width/2);
		y=(Screen.height/2-height/2);
		width=(Screen.width/5);
		height=(Screen.height/8);

		mask_width=width;
		mask_height=height;
		mask_x=x;
		mask_y=y;

		if (mask_width!=width){
			float subtraction=(mask_width-width);
			mask_x-=(subtraction/2);
		}
		if (mask_height!=height){
			float subtraction=(mask_height-height);
			mask_y-=(subtraction/2);
		}

	}

	public void Update () 
	{
		// The square's side is 5.8% of the screen width; on a 1920 px wide screen x is about
		// 1800.9 and the side is 111.36.
		x = Screen.width*0.937995f;
		y = Screen.height*0.2340001f;
		width = Screen.width*0.058f;
		height = width;

		mask_width=width;
		mask_height=height;
		mask_x=x;
		mask_y=y;


		if(time<5){time+=1;}
		if(time==5)
		{
			mouse_x=(Input.mousePosition.x);
			mouse_y=(Screen.height-Input.mousePosition.y);
			
			// Положение нажатия для IPhone
			for(i=0; i<Input.touchCount; i+=1)
			{
				touch_x=(Input.GetTouch(i).position.x);
				touch_y=(Screen.height-Input.GetTouch(i).position.y);
				
				if((touch_x>mask_x)&&(touch_x<(mask_x+mask_width))&&(touch_y>mask_y)&&(touch_y<(mask_y+mask_height)))
				{press();}	
				
				
			}
			
			// Положение нажатия для редактора
			if (Application.platform == RuntimePlatform.WindowsEditor)
			{
			if(((Screen.height-(Input.mousePosition.y))>y)) {
				if(((Screen.height-(Input.mousePosition.y))<(y+height))) {
					if((Input.mousePosition.x>x)) {
						if((Input.mousePosition.x<(x+width))) 
						{	
							scale=1.05f;
							// GetMouseButton is true for as long as the button is held, so editor
							// clicks also repeat every frame.
							if (Input.GetMouseButton(0)){press();}

						}
						else{scale=1;}}}}	}
		}
	}

	public void OnGUI()
	{

	}

	public void press()
	{
		// This needs an object named event_lines in the scene to receive set_zoom.
		GameObject.Find("event_lines").SendMessage("set_zoom");
	}
}
