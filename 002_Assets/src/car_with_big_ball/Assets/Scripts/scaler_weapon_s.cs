/*
 * Draws a square weapon upgrade button on the left edge around mid-height with a level bar, and
 * sells one weapon level for the car chosen in PlayerPrefs each time a purchase is confirmed.
 * Start reads the saved level, volume, language and the shared money holder. Update lays the
 * button out every frame, hit-tests touches (and the mouse in the Windows editor), and calls
 * press, which asks for confirmation through a message hosted by this GameObject. The answer
 * reaches message_result, and a later Update spends money and raises and saves the level, or falls
 * back to the inapp object or a maximum-level notice. OnGUI renders the layered textures from the
 * fields that Update sets.
 */
using UnityEngine;

[System.Serializable]
public class scaler_weapon_s : MonoBehaviour
{
	/// <summary>
	/// Bar textures selected by curr_scale, which never exceeds 16, so all 17 slots (0 to 16) are
	/// needed.
	/// </summary>
	public Texture2D[] scales = new Texture2D[17];
	
	public Texture2D image_on_back; // Прогрессбар 
	public Texture2D image_on_up;
	public Texture2D image_item;    // Иконка
	public Texture2D text;          // Текст
	public Texture2D text_rus; // Текст на русском
	public Texture2D[] prices;      // Цена
	/// <summary>
	/// Per-car price, indexed by car_number, checked against and deducted from the shared money.
	/// </summary>
	public int[] prices_int;        // Сама цена
	[HideInInspector]
	public float touch_x;           // Позиция тача по Х
	[HideInInspector]
	public float touch_y;           // Позиция тача по У
	[HideInInspector]
	public float width;             // Ширина
	[HideInInspector]
	public float height;            // Высота
	[HideInInspector]
	public float mask_width;        // Ширина маски
	[HideInInspector]
	public float mask_height;       // Высота маски
	[HideInInspector]
	public float x;                 // Позиция объекта по Х
	[HideInInspector]
	public float y;                 // Позиция объекта по У
	[HideInInspector]
	public float mask_x;            // Позиция маски по Х
	[HideInInspector]
	public float mask_y;            // Позиция маски по У
	private float scale = 1;        // Масштаб объекта
	
	private float test_x;           // Тестовая позиция тача по Х
	private float test_y;           // Тестовая позиция тача по У
	private float test_width;       // Тестовая ширина маски
	private float test_height;      // Тестовая высота маски

	/// <summary>
	/// Counts Update calls up to 5 at time scale 1; input is ignored before then.
	/// </summary>
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	/// <summary>
	/// Set to 1 when the first touch begins, so the hit-test loop runs for that frame only.
	/// </summary>
	private int activate;

	/// <summary>
	/// The level times 1.6 with a ceiling of 16, truncated when drawn.
	/// </summary>
	private float curr_scale;

	/// <summary>
	/// Current weapon level for the selected car; purchases stop at 10.
	/// </summary>
	public float value;

	/// <summary>
	/// A tenth of the button size, the unit for margins and label offsets.
	/// </summary>
	private float one_pix;
	private int car_number;
	private money_back_s money_s;

	public GameObject sound_upgrade;
	private GameObject my_sound_upgrade;
	private float sound_value;
	public GameObject sound_no_money;

	public GameObject message;
	/// <summary>
	/// Filled by message_result; "yes" makes Update attempt one purchase.
	/// </summary>
	private string m_result = "";
	private GameObject my_message;
	private string language;
	public GameObject inapp;
	
	public virtual void  Start (){
		// Volume saved on a 0 to 100 scale is divided by 100 for the AudioSource.
		sound_value = (PlayerPrefs.GetFloat("sound_value"))/100;
		width = Screen.width*0.12f;
		height = Screen.height*0.2f;
		// The button is square and sized from screen height only; the Screen.width-based width is
		// replaced.
		width = height;
		one_pix = width*0.1f;
		x = one_pix;
		y = one_pix;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		
		if ( mask_width != width )
		{
			float g = mask_width - width;
			mask_x = mask_x - g/2;
		}
		
		if ( mask_height != height )
		{
			float h = mask_height - height;
			mask_y = mask_y - h/2;
		}
		
		car_number = PlayerPrefs.GetInt("car_number");
		// Per-car key, e.g. car_number 0 reads "lvl_weapon0"; a missing key yields level 0.
		value = PlayerPrefs.GetInt("lvl_weapon"+car_number);

		// Depends on a scene object named money_back with money_back_s, whose money field
		// purchases read and lower.
		money_s = GameObject.Find("money_back").GetComponent("money_back_s") as money_back_s;
		language = PlayerPrefs.GetString("language");
	}
	
	public virtual void  Update (){
		width = Screen.width*0.12f;
		height = Screen.height*0.2f;
		width = height;
		one_pix = width*0.1f;
		
		x = one_pix*1.5f;
		// Screen.height/2 is integer division; on a 1000-pixel-high screen the button is 200,
		// one_pix 20, x 30 and y 500 - 20 = 480.
		y = Screen.height/2 - one_pix;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		
		// When the time scale is not 1, presses are ignored, yet a stored purchase answer is still
		// applied below.
		if(Time.timeScale == 1){
			// Level 7 gives 11.2, drawn as frame 11; level 10 gives 16.
			curr_scale = value*1.6f;
			if( curr_scale > 16 ){
				curr_scale = 16;
			}
			// Until the counter reaches 5, the first four unpaused Update calls skip input.
			if (time < 5)
				time = time + 1;
			if (time == 5){
				mouse_x = Input.mousePosition.x;
				mouse_y = ( Screen.height ) - Input.mousePosition.y;
				
				// The 1.1 press enlargement lasts until no touches remain.
				if ( Input.touchCount > 0 ) { 
					if(Input.GetTouch(0).phase == TouchPhase.Began){
						activate = 1;
					}
				} else {
					scale = 1;
				} 
				
				if ( activate == 1 ){
					i = 0;
					// Touch y is converted to top-left GUI coordinates and tested with strict
					// bounds; press is called only for a touch in its Began phase, so holding does
					// not repeat it.
					while ( i < Input.touchCount ) {
						touch_x = Input.GetTouch(i).position.x;
						touch_y = ( Screen.height ) - Input.GetTouch(i).position.y;
						
						if ( touch_x > mask_x )
						{
							if ( touch_x < (mask_x + mask_width) )
							{
								if ( touch_y > mask_y )
								{
									if ( touch_y < ( mask_y + mask_height ) )
									{
										scale = 1.1f;
										print("pressed");
										if(Input.GetTouch(i).phase == TouchPhase.Began){
											press();
										}
									}
								}
							}
						}
						++i;
					}
					
					activate = 0;
				}
				
				// Only in the Windows editor: hover scales to 1.05 and sends info 6, holding to
				// 1.1, and clicking calls press.
				if(Application.platform == RuntimePlatform.WindowsEditor){
					if ( ( Screen.height - Input.mousePosition.y ) > (y) )
					{
						if ( ( Screen.height - Input.mousePosition.y ) < ( y + height ) )
						{
							if ( Input.mousePosition.x > ( x ) )
							{
								if ( Input.mousePosition.x < ( x + width ) )
								{
									scale = 1.05f;
									GameObject.Find("info_drawer").SendMessage("set_info", 6);
									if (Input.GetMouseButton(0))
									{
										scale = 1.1f;
									}
									if ( Input.GetMouseButtonDown(0) )
									{
										press();
									}
								}

								else
								{
									scale = 1;
								}
							}

							else
							{
								scale = 1;
							}
						}

						else
						{
							scale = 1;
						}
					}

					else
					{
						scale = 1;
					}
				}
			}
		}
		// The answer is wiped first so one "yes" buys at most one level; other values are ignored.
		if(m_result == "yes"){
			m_result = "";
				if( value < 10 ){
					// With too little money for this car's price, the inapp object appears at this
					// transform's position.
					if ( money_s.money >= prices_int[car_number] ){
						value = value + 1;
						money_s.money = money_s.money - prices_int[car_number];
						// Money and the new level are saved immediately, and the price is added to
						// the stored car_cost value.
						PlayerPrefs.SetInt("money",(int)money_s.money);
						PlayerPrefs.SetInt("lvl_weapon"+car_number,(int)value);
						my_sound_upgrade = Instantiate(sound_upgrade,Vector3.zero,Quaternion.identity);
						my_sound_upgrade.GetComponent<AudioSource>().volume = sound_value;
						PlayerPrefs.SetInt("car_cost",PlayerPrefs.GetInt("car_cost") + prices_int[car_number]);
					} else {
						Instantiate(inapp,transform.position,Quaternion.identity);
					}
				} else {
					// At the level 10 cap a notice is shown instead, in English for "eng" and
					// Russian otherwise, with button mode 1 and this object as host.
					my_message = Instantiate(message,Vector3.zero,Quaternion.Euler(0,0,0));
					if(language == "eng"){
						my_message.SendMessage("set_text","YOU HAVE MAXIMUM UPGRADE!");
					} else {
						my_message.SendMessage("set_text","МАКСИМАЛЬНО ПРОКАЧЕНО!");
					}
					my_message.SendMessage("button_mode",1);
					my_message.SendMessage("get_host",gameObject);
				}
		}
	}
	
	public virtual void  OnGUI (){
		GUI.color = new Color(1,1,0.8f,1);
		// All later drawing is scaled around the button centre, so a press enlarges it in place.
		GUIUtility.ScaleAroundPivot(new Vector2(scale,scale), new Vector2(x+width/2, y+height/2));
		// Draw order defines layering: background, bar frame, overlay, icon, then label and price
		// on top.
		GUI.DrawTexture(new Rect(x,y,width,height), image_on_back);
		// Truncating curr_scale, capped at 16, keeps the index valid for the 17-entry array.
		GUI.DrawTexture(new Rect(x,y,width,height), scales[(int)curr_scale]);
		GUI.DrawTexture(new Rect(x,y,width,height), image_on_up);
		
		GUI.DrawTexture(new Rect(x,y,width,height), image_item);
		if(language == "eng"){
			// The label sits one_pix right and up; the price sits one_pix left.
			GUI.DrawTexture(new Rect(x+one_pix,y-one_pix,width,height), text);
		} else {
			GUI.DrawTexture(new Rect(x+one_pix,y-one_pix,width,height), text_rus);
		}
		GUI.DrawTexture(new Rect(x-one_pix,y,width,height), prices[car_number]);
	}
	
	public virtual void  press (){
		// Info 6 is sent before the dialog check, so it is updated even while a message is already
		// open.
		GameObject.Find("info_drawer").SendMessage("set_info", 6);
		// A new dialog is created only when nothing tagged tag_message exists, so dialogs never
		// stack.
		if(GameObject.FindGameObjectsWithTag("tag_message").Length == 0){
			my_message = Instantiate(message,Vector3.zero,Quaternion.Euler(0,0,0));
			if(language == "eng"){
				my_message.SendMessage("set_text","WEAPON\nBuy this upgrade?");
			
			} else {
				my_message.SendMessage("set_text","ОРУЖИЕ\nКупить этот апгрейд?");
			}
			my_message.SendMessage("button_mode",2);
			my_message.SendMessage("get_host",gameObject);
		}
	}
	
	/// <summary>
	/// Just stores the answer; the next Update acts on it, even at a time scale other than 1.
	/// </summary>
	public virtual void  message_result ( string value  )  {
		m_result = value;
	}
}
