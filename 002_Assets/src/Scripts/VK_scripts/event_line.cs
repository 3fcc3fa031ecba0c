/*
 * Shows one selectable row of an event list, placed by line_number, that fades in and labels
 * itself "Event: N". The row pulses a highlight while selected and shows a lock icon when
 * curr_event is beyond the unlocked event_open. A tap or click plays a click sound, writes
 * curr_event into the controller's selected_line, sends change to the controller and sends show_ef
 * to button_start. Layout, input and the fade-in pause while any tag_message popup exists, while
 * the lock state and the highlight pulse keep updating.
 */
using UnityEngine;

[System.Serializable]

public class event_line_s : MonoBehaviour
{

	public Texture2D button_image;
	public Texture2D ef_image;

	// Храним координаты нажатия
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;

	// Храним параметры непосредственно кнопки (для удобства перенесли сюда)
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


	// Храним параметры кнопки
	public float line_number; 
	public int curr_event;
	public GUIStyle font;
	public GUIStyle font2;
	float size;
	float alpha=0;
	int alpha_rel;

	public int selected;


	event_line_controller_s line_controller_s; 


	public Texture2D lock_image;
	float lock_x;
	float lock_y;
	float lock_width;
	float lock_height;
	int locked;
 
	int event_open;

	float alpha2;

	public GameObject sound_click;
	GameObject my_sound_click;
	float sound_value;

	string language;

	void Start () 
	{



		width=(Screen.width*(0.2640002f));
		height=(Screen.height*0.07799998f);
		x=(Screen.width*0.1f);
		y=((Screen.height*0.2940002f)+(height*line_number));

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
		size=2000;

		line_controller_s =(event_line_controller_s)
			GameObject.Find("event_lines").GetComponent("event_line_controller_s");

		event_open = PlayerPrefs.GetInt("event_open");

		// The stored sound setting is read as 0-100 and turned into a 0-1 volume; for example, 75
		// becomes 0.75.
		sound_value = (PlayerPrefs.GetFloat("sound_value"))/100;

		language = PlayerPrefs.GetString("language");

	}

	public void Update () 
	{
		// Layout is refreshed only while no popup is open, so the rows keep their last positions
		// behind a message.
		if((GameObject.FindGameObjectsWithTag("tag_message").Length)==0)
		{
			height=(Screen.height*0.076f);
			// The row is five times as wide as it is high. At 1080 px high the height is 82.08 and
			// the width 410.4, and the row with line_number 2 sits at 286.2+164.16=450.36.
			width=(height*5f);
			x=(Screen.width*0.015f);
			y=((Screen.height*0.265f)+(height*line_number));


			mask_width=width;
			mask_height=height;
			mask_x=x;
			mask_y=y;

			lock_width=(width/5);
			lock_height=height;
			lock_y=y;
			// The lock is a fifth of the row width and is placed so that its right edge sits half
			// its own width inside the row's right edge.
			lock_x=(x+width-(lock_width*1.5f));

			if(time<5){time+=1;}
			if(time==5)
			{
				mouse_x=(Input.mousePosition.x);
				mouse_y=(Screen.height-Input.mousePosition.y);


				if (Input.touchCount > 0)
				{
					if((Input.GetTouch(0).phase) == TouchPhase.Began) { activate=1; }	
				}
				else {scale=1;}

				if(activate==1)
				{
					// Every touch is tested, but press fires only for one whose phase is Began
					// inside the mask.
					for(i=0; i<Input.touchCount; i+=1)
					{
						// Положение нажатия для IPhone
						touch_x=(Input.GetTouch(i).position.x);
						touch_y=(Screen.height-Input.GetTouch(i).position.y);







						if((touch_x>mask_x)&&(touch_x<(mask_x+mask_width))&&(touch_y>mask_y)&&(touch_y<(mask_y+mask_height)))
						{ scale=1.1f;
							print("pressed");
							if((Input.GetTouch(i).phase) == TouchPhase.Began) { press();}

						}


					}
					activate=0;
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
									if (Input.GetMouseButton(0)){scale=1.1f;}
									if (Input.GetMouseButtonDown(0)){press();}

								}
								else{scale=1;}}}}	}
			}
		}

		// A row is locked when its event number is above the highest unlocked one; with event_open
		// 3, rows 4 and up are locked.
		if(event_open<curr_event){locked=1;}
		else{locked=0;}
	}

	public void FixedUpdate()
	{
		if((GameObject.FindGameObjectsWithTag("tag_message").Length)==0)
		{
			// The fade-in adds 0.01 per fixed step, so it takes about 100 steps and is held while
			// a popup is open.
			if(!(alpha>=1)){alpha+=0.01f;}
		}
		
		// Once the row is fully visible, alpha2 rises by 0.1 for nine steps, falls for the next
		// ones and is zeroed when alpha_rel reaches 20, giving a 20-step pulse.
		if(!(alpha<1))
		{
			alpha_rel++;
			if(alpha_rel<10){alpha2+=0.1f;}
			else
			{
				alpha2-=0.1f;
			}
			if(alpha_rel == 20){alpha_rel=0;alpha2=0;}
		}
	}
	public void OnGUI()
	{

		// The grey tint carries the fade alpha. When the row is selected, the highlight resets the
		// colour to opaque white, so the label that follows is drawn without the fade.
		GUI.color = new Color (0.9f, 0.9f, 0.9f, alpha);
		GUIUtility.ScaleAroundPivot(new Vector2(scale,scale), 
		                            new Vector2(x+(width/2),y+(height/2)));	
		GUI.DrawTexture(new Rect (x,y,width,height), button_image);


		if(selected==1)
		{
			GUI.color = new Color (1, 1, 1, alpha2);
			GUI.DrawTexture(new Rect (x,y,width,height), ef_image);
			GUI.color = new Color (1, 1, 1, 1);
		}
		
		
		
		// This scale multiplies into the row's scale, so the label sizes are set for a 2000 px
		// wide screen; a 1000 px wide screen halves them.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/size,Screen.width/size), 
		                            new Vector2(x+(width/2),y+(height/2)));


	
		if(language=="eng")
		{
			// A shadow is drawn 3 px down and right with font2 before the main text. The shown
			// number is curr_event+1, so event 0 reads as 1.
			GUI.Label(new Rect(x+3,y+3,width,height), "Event: "+(1+curr_event),font2);
			GUI.Label(new Rect(x,y,width,height), "Event: "+(1+curr_event),font);
		}
		else
		{
			GUI.Label(new Rect(x+3,y+3,width,height), "Событие: "+(1+curr_event),font2);
			GUI.Label(new Rect(x,y,width,height), "Событие: "+(1+curr_event),font);
		}

		if(locked==1)
		{
			// The matrix is reset so that the lock is drawn unscaled at its computed screen rect.
			GUI.matrix = Matrix4x4.identity;
			GUI.DrawTexture(new Rect (lock_x,lock_y,lock_width,lock_height), lock_image);
		}

	}

	public void press()
	{
		my_sound_click = Instantiate( sound_click, Vector3.zero, Quaternion.identity );
		my_sound_click.GetComponent<AudioSource>().volume = sound_value;

		// selected_line is set before change is sent, so the controller and button_start's show_ef
		// both see the new index.
		line_controller_s.selected_line = curr_event;
		line_controller_s.SendMessage("change");
		GameObject.Find("button_start").SendMessage("show_ef");
	}	
	
	/// <summary>
	/// This assigns the event index that the row labels, locks and reports when pressed.
	/// </summary>
	public void set_line(int value)
	{
		curr_event = value;
	}
}
