/*
 * Places the 10k button's twin right of centre. It draws a square button in the stored language
 * and sends Buy50Money to the object named inapp_listen when pressed. Update recomputes the layout
 * each frame. Only while no tag_options or tag_message object exists, and once five such frames
 * have passed, it tests touches and, in the Windows editor, the mouse. The scale set there drives
 * OnGUI's enlargement.
 */
using UnityEngine;

public class inapp_50k_s : MonoBehaviour {
	public 	Texture2D button_image;
	public	Texture2D image_rus;
		
	[HideInInspector]
	public 		float 	touch_x;
	[HideInInspector]
	public 		float 	touch_y;
	[HideInInspector]
	public 		float 	width;
	[HideInInspector]
	public 		float 	height;
	[HideInInspector]
	public 		float 	mask_width;
	[HideInInspector]
	public 		float 	mask_height;
	[HideInInspector]
	public 		float 	x;
	[HideInInspector]
	public 		float 	y;
	[HideInInspector]
	public 		float 	mask_x;
	[HideInInspector]
	public 		float 	mask_y;
		
	private 	float scale = 1;
	private		float test_x;
	private		float test_y;
	private		float test_width;
	private		float test_height;
		
	private		int time;
	private		int i;
	private 	float mouse_x;
	private 	float mouse_y;
	private 	int activate;
		
	private		float size;
	private		float alpha;
	private		int alpha_rel;
	private 	float lock_x;
	private 	float lock_y;
	private 	float lock_width;
	private 	float lock_height;	
		
	private 	string language;
	private 	int one_load;
		
	//функция срабатывает при загрузке игры (или при запуске префаба)
	public void Start () {
		// On 1920x1080: a 324 px square moved right by 216 to x=1014 and y≈392.7. The 10k button
		// ends at x=906, leaving a 108 px gap.
		height = Screen.height * 0.3f;
		width = height;
		x = Screen.width / 2 - width / 2;
		y = Screen.height / 2 - height / 2;
		x = x + width/1.5f;
		y = y + height/22;
		
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
			
		if(mask_width != width)
		{
			float mask_scale_width = mask_width - width;
			mask_x = mask_x - mask_scale_width/2;
		}
			
		if(mask_height != height)
		{
			float mask_scale_height = mask_height - height;
			mask_y = mask_y - mask_scale_height/2;
		}
				
		size = 1500;
	}

	//вызывается внутри каждого кадра рендера
	public void Update () {
		// The language is read once, on the first Update. Later changes arrive only through
		// update_lang.
		if(one_load == 0)
		{
			one_load = 1;
			language = PlayerPrefs.GetString("language");
		}
			
		height = Screen.height * 0.3f;
		width = height;
		// Screen.width / 2 is integer division, so on a 1081 px wide screen the centre is taken as
		// 540.
		x = Screen.width / 2 - width / 2;
		y = Screen.height / 2 - height / 2;
		x = x + width/1.5f;
		y = y + height/22;
			
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;		
			
		if(GameObject.FindGameObjectsWithTag("tag_options").Length == 0 && GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
		{
			lock_width = width/5;
			lock_height = height;
			lock_y = y;
			lock_x = x + width - lock_width*1.5f;
				
			//после загрузки приложения 5 кадров рендера (чтобы все загрузилось) - можно начинать отслеживание нажатий
			if(time<5){time++;}
				
			// time stops at 5, so once input is enabled it stays enabled for this instance.
			if(time == 5)
			{
					mouse_x = Input.mousePosition.x;
					mouse_y = Screen.height - Input.mousePosition.y;
					
					//проверка нажатий на планшете
					if(Input.touchCount > 0)
					{
							//если было нажатие - активируем отслеживание 
							if(Input.GetTouch(0).phase == TouchPhase.Began){activate = 1;}
					}
					else
						scale = 1;
					
					//если было хотя бы 1 нажатие - запускаем проверку
					if(activate == 1)
					{
						//проверяем каждое касание (используем перебор) на соответствие координатам
						for (i = 0; i < Input.touchCount; i++){
		                    // The loop runs only in frames where touch 0 began. On devices, scale
		                    // then stays 1.1 until no fingers remain, since only the zero-touch
		                    // branch resets it.
		                    touch_x = Input.GetTouch(i).position.x;
		                    touch_y = Screen.height - Input.GetTouch(i).position.y;
			                        
		                    // Strict comparisons leave the edges out. touch_y was flipped first
		                    // because touch positions count from the bottom.
		                    if( (touch_x > mask_x) && (touch_x < (mask_x + mask_width)) && (touch_y > mask_y) && (touch_y < (mask_y + mask_height)))
		                    {
		                    	scale = 1.1f;
								print("pressed");
								if(Input.GetTouch(i).phase == TouchPhase.Began)	{press();}			 	
		                    }
	                	}
	                	
	               	 	//обнуляем "включатель"
						activate = 0;
					}
			
					///проверка нажатий в игре на ПК
					if(Application.platform == RuntimePlatform.WindowsEditor ){
						if( ((Screen.height - Input.mousePosition.y) > y) && ((Screen.height - Input.mousePosition.y) < (y + height)) && (Input.mousePosition.x > x) && (Input.mousePosition.x < (x + width)) )
						{
							scale = 1.05f;
							
							if(Input.GetMouseButton(0)){ scale = 1.1f; }
							if(Input.GetMouseButtonDown(0)){ press(); }
						} 
						else
							scale = 1;
					}
			}
		}
	}
		
	public void OnGUI (){
		GUI.depth = -2500;
		// Scaling pivots on the button centre, so at 1.1 the 324 px texture draws about 356 px
		// wide without shifting.
		GUIUtility.ScaleAroundPivot(new Vector2(scale,scale), new Vector2(x + width/2,y + height/2));	
		
	// Any value but eng, an unset key included, shows image_rus.
	if(language == "eng")
      GUI.DrawTexture(new Rect(x , y, width, height),  button_image );
	else
	  GUI.DrawTexture(new Rect(x , y, width, height),  image_rus );
	}

	public void press () { 
		GameObject.Find("inapp_listen").SendMessage("Buy50Money");
	}
	
		public void update_lang(){
		language = PlayerPrefs.GetString("language");
	}
}
