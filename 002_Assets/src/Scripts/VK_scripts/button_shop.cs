/*
 * Draws a round shop button with a spinning gear behind it, placed one and a half button heights
 * below the screen centre, and loads the shop scene when it is touched or clicked. Update
 * recomputes the layout every frame and reads touch and editor mouse input only while no
 * tag_message popup exists and after a five-frame start delay. The resulting scale drives both the
 * enlarged drawing in OnGUI and the gear rotation in FixedUpdate. press does nothing unless allow,
 * set through function_allow, equals 1.
 */
using UnityEngine;

[System.Serializable]

public class button_shop_s : MonoBehaviour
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


	public Texture2D gear;
	float angle;

	public button_shop_s()
	{
		scale=1;
		allow=1;
	}

	int allow;

	string language;

	public Texture2D text_image_rus;
	public Texture2D text_image_eng;

	public GameObject loadingScreen;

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
		language = PlayerPrefs.GetString("language");
	}

	public void Update () 
	{
		height = Screen.height*0.18f;
		width = height;
		x=(Screen.width/2-width/2);
		// The button is pushed down from the centre by 1.5 of its own heights; at 1080 px high the
		// height is 194.4 and y is 540-97.2+291.6=734.4.
		y=(Screen.height/2-height/2+height*1.5f);
		
		mask_width=width;
		mask_height=height;
		mask_x=x;
		mask_y=y;
		// While a tag_message popup is open, no input is read, but the layout above is still
		// updated.
		if((GameObject.FindGameObjectsWithTag("tag_message").Length)==0)
		{
			if(time<5){time+=1;}
			if(time==5)
			{
				mouse_x=(Input.mousePosition.x);
				mouse_y=(Screen.height-Input.mousePosition.y);

				if (Input.touchCount > 0)
				{
					// Only a Began phase on touch 0 arms the per-touch hit test, and releasing all
					// touches resets the scale to 1.
					if((Input.GetTouch(0).phase) == TouchPhase.Began) { activate=1; }	
				}
				else {scale=1;}

				if(activate==1)
				{
					// Положение нажатия для IPhone
					for(i=0; i<Input.touchCount; i+=1)
					{
						touch_x=(Input.GetTouch(i).position.x);
						touch_y=(Screen.height-Input.GetTouch(i).position.y);
						
						if((touch_x>mask_x)&&(touch_x<(mask_x+mask_width))&&(touch_y>mask_y)&&(touch_y<(mask_y+mask_height)))
						{ scale=1.1f;
							print("pressed");
							// A touch that begins inside the mask calls press; one that only rests
							// there enlarges the button to 1.1.
							if((Input.GetTouch(i).phase) == TouchPhase.Began) { press();}
							
						}	
						
						
					}
					activate = 0;
				}
				// Положение нажатия для редактора
				if (Application.platform == RuntimePlatform.WindowsEditor)
				{
					if(((Screen.height-(Input.mousePosition.y))>y)) {
						if(((Screen.height-(Input.mousePosition.y))<(y+height))) {
							if((Input.mousePosition.x>x)) {
								if((Input.mousePosition.x<(x+width))) 
								{	
									// The editor hover shows the shop hint on button_info, a held
									// left button enlarges the button further, and press fires
									// only on the frame of the click.
									scale=1.05f;
									if(language=="eng")
									{GameObject.Find("button_info").SendMessage("set_text","GO TO SHOP");}
									else
									{GameObject.Find("button_info").SendMessage("set_text","ЗАЙТИ В МАГАЗИН");}

									if (Input.GetMouseButton(0)){scale=1.1f;}
									if (Input.GetMouseButtonDown(0)){press();}

								}
								else{scale=1;}}}}	}
			}
		}
	}
	
	public void FixedUpdate()
	{
		// The gear spins 0.2 degrees per fixed step, and only while scale is exactly the hover
		// value 1.05.
		if(scale==1.05f){angle-=0.2f;}
	}

	public void OnGUI()
	{	
		
		GUIUtility.RotateAroundPivot(angle, new Vector2(x+(width/2),y+(height/2))); 	
		GUIUtility.ScaleAroundPivot(new Vector2(1.7f,1.7f), 
		                            new Vector2(x+(width/2),y+(height/2)));	
		GUI.DrawTexture(new Rect (x,y,width,height), gear);
		// Resetting the matrix keeps the gear's rotation and 1.7 scale off the button and caption
		// drawn next.
		GUI.matrix = Matrix4x4.identity;

		GUIUtility.ScaleAroundPivot(new Vector2(scale*1.3f,scale*1.3f), 
		                            new Vector2(x+(width/2),y+(height/2)));
		GUI.DrawTexture(new Rect (x,y,width,height), button_image);

		// The caption is drawn one button height above the button, with the Russian texture for
		// every language value except "eng".
		if(language=="eng")
		{GUI.DrawTexture(new Rect (x,y-height,width,height), text_image_eng);}
		else
		{GUI.DrawTexture(new Rect (x,y-height,width,height), text_image_rus);}
	}

	public void press()
	{
		if(allow==1)
		{
			// The loading screen is activated before the scene load is requested.
			loadingScreen.SetActive (true);
			Application.LoadLevel("scene_shop");
		}
	}

	public void function_allow(int value)
	{
		allow=value;
	}
}
