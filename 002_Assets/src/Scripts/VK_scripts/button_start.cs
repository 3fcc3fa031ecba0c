/*
 * Holds the start button's logic, but its Update and OnGUI are empty, so it draws nothing and
 * reads no input; press, show_ef, message_result and function_allow are its entry points. Start
 * reads language, event_open and car_number from PlayerPrefs, finds the event_line_controller_s on
 * the event_lines object, and fills need_car_class. press either opens a buy-a-car popup or stops
 * the menu music and loads the chosen level scene. FixedUpdate animates a fading effect that
 * show_ef restarts for unlocked events.
 */
using UnityEngine;

[System.Serializable]

public class button_start_s : MonoBehaviour 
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

	float scale;
	float test_x;
	float test_y;
	float test_width;
	float test_height;
	int time;
	int i; 
	float mouse_x;
	float mouse_y;
	int activate;


	int event_open;
	event_line_controller_s line_controller_s; 

	public GameObject message;
	string m_result; 
	GameObject my_message;

	public Texture2D gear;
	float angle;

	int[] need_car_class = new int[100];

	int car_mesh_number;
	float money;
	int pre_car_number;

	public button_start_s()
	{
		scale = 1;
		allow = 1;
		alpha=1;
	}

	int allow;

	public Texture2D ef;
	float ef_scale;
	float ef_alpha;
	float alpha;

	string language;

	public Texture2D text_start_rus;
	public Texture2D text_start_eng;

	public GameObject screenBlocker;
	public GameObject loadingScreen;

	void Start () 
	{
		language = PlayerPrefs.GetString("language");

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
		
		// This needs an object named event_lines carrying event_line_controller_s; show_ef later
		// reads selected_line from it.
		line_controller_s = (event_line_controller_s)GameObject.Find("event_lines").GetComponent("event_line_controller_s");
		event_open = PlayerPrefs.GetInt("event_open");
		car_mesh_number = PlayerPrefs.GetInt("car_number");

		set_car_class_for_events();
	}

	public void Update () 
	{

	}



	public void FixedUpdate()
	{
		// After show_ef, ef_alpha falls 0.05 per step from 1 while ef_scale grows 0.15 from 0.7,
		// reaching about 0 and 3.7 after 20 steps.
		if(scale==1.05f){angle-=0.35f;}

		if(!(ef_alpha<=0))
		{
			ef_alpha-=0.05f;
			ef_scale+=0.15f;
		}

	}
	public void OnGUI()
	{		


	}

	public void show_ef()
	{
		// The effect restarts only when the selected line index is at most event_open, the same
		// bound event_line uses to decide whether a row shows a lock.
		if(line_controller_s.selected_line<=event_open)
		{
			ef_alpha = 1;
			ef_scale = 0.7f;
		}
	}

	public void press()
	{		
		if(allow==1)
		{
				// GetInt returns 0 for a missing key, so having no CarBought record counts as no
				// car bought and shows the popup.
				if(PlayerPrefs.GetInt("CarBought")==0)
				{
					my_message = Instantiate( message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f) );
					if(language=="eng")
					{my_message.SendMessage("set_text","You must buy a car.\nPlease follow to shop.");}
					else
					{my_message.SendMessage("set_text","Вы должны купить машину!\nПожалуйста, зайдите в магазин!");}
					screenBlocker.SetActive(true);
					my_message.SendMessage("button_mode",1);
					my_message.SendMessage("get_host",this.gameObject);
				}
				else
				{	
					// This requires an object named MenuMusic with an AudioSource.
					GameObject.Find("MenuMusic").GetComponent<AudioSource>().Stop();
					loadingScreen.SetActive (true);
					// The scene name is built from the stored level index; ChoosedLevel 3 loads
					// "scene3".
					Application.LoadLevel("scene"+PlayerPrefs.GetInt("ChoosedLevel"));
				}
		}
	}

	public void message_result(string value)
	{
		m_result = value;
	}

	/// <summary>
	/// The digits are copied in reverse, a comma is added after every third digit unless it is the
	/// last digit, and the result is reversed back with "$" in front. For 1234567 this gives
	/// "765,432,1", then "$1,234,567", while 123 gives "$123" because commas need more than three
	/// characters. The field i is reused as the loop counter.
	/// </summary>
	public string convert_to_money(int value)
	{
		
		string stats = value.ToString(); 
		
		string result_com = "";
		string result    = "";
		
		int digits_in_group = 0;
		
		
		for(i=0;i<stats.Length;i++)
			
		{
			result_com+= stats.Substring(stats.Length - 1 - i,1);
			
			digits_in_group++;
			
			if(digits_in_group==3)
				
			{
				
				digits_in_group=0;
				
				if(stats.Length>3)
					
				{
					if(((stats.Length - 1)!=i)){result_com+=",";}
				}
								
			}				
			
		}
		
		for( i=0;i<result_com.Length;i++)
			
		{
			
			result+=result_com.Substring(result_com.Length - 1 - i,1);
			
		}
		
		result = "$"+result;
		
		return result;
		
	}	//ConvertToMoney

	public void set_car_class_for_events()
	{
		// Maps an event index to a required class value: index 0 gets -1, 1-4 get 0, 5-10 get 1,
		// 11-18 get 2 and 19-20 get 3, and the other slots keep the default 0.
		need_car_class[0] = -1;

		// JUNIOR CLASS
		need_car_class[1] = 0;
		need_car_class[2] = 0;
		need_car_class[3] = 0;
		need_car_class[4] = 0;

		// PRO CLASS
		need_car_class[5] = 1;
		need_car_class[6] = 1;
		need_car_class[7] = 1;
		need_car_class[8] = 1;
		need_car_class[9] = 1;
		need_car_class[10] = 1;

		// SUPER CLASS
		need_car_class[11] = 2;
		need_car_class[12] = 2;
		need_car_class[13] = 2;
		need_car_class[14] = 2;
		need_car_class[15] = 2;
		need_car_class[16] = 2;
		need_car_class[17] = 2;
		need_car_class[18] = 2;
		
		// HELICOPTER CLASS
		need_car_class[19] = 3;
		need_car_class[20] = 3;
	}

	public void function_allow(int value)
	{
		allow=value;
	}
}
