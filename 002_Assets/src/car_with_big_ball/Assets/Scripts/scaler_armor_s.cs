/*
 * Draws the armor upgrade button for the selected car with immediate-mode GUI and sells one armor
 * level for each confirmed purchase. Start loads the saved level, car index, language and the
 * money_back_s component. Each Update lays the square out again, turns touches or editor clicks
 * inside it into press(), and acts on a "yes" stored by message_result. press() opens the shared
 * dialog and passes this object as its host, so the reply is handled by a later Update. A purchase
 * saves money, level and car_cost to PlayerPrefs and sends the new level to scaler_defense.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;


[Serializable]
public class scaler_armor_s : MonoBehaviour {
	public Texture2D[] scales;
	public Texture2D image_on_back;
	public Texture2D image_on_up;
	public Texture2D image_item;
	public Texture2D text;
	public Texture2D text_rus;
	public Texture2D[] prices;
	/// <summary>
	/// Price for each car, indexed by car_number; prices holds the matching images, so both need an
	/// entry for every car number.
	/// </summary>
	public int[] prices_int;
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float height;
	[HideInInspector]
	public float mask_width;
	[HideInInspector]
	public float mask_height;
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;
	private float scale;
	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	/// <summary>
	/// Counts Updates at normal time scale up to 5, and input is ignored until it gets there.
	/// </summary>
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;
	private float curr_scale;
	/// <summary>
	/// Saved armor level; buying stops once it reaches 10.
	/// </summary>
	public float value;
	private float one_pix;
	private int car_number;
	private money_back_s money_s;
	public GameObject sound_upgrade;
	private GameObject my_sound_upgrade;
	private float sound_value;
	public GameObject sound_no_money;
	public GameObject message;
	/// <summary>
	/// Dialog reply, written by message_result and consumed once by Update.
	/// </summary>
	private string m_result;
	private GameObject my_message;
	private string language;
	public GameObject inapp;
	
	public scaler_armor_s()
	{
		// 17 slots cover every gauge index from 0 to 16.
		scales = new Texture2D[17];
		scale = 1;
		m_result = string.Empty;
	}
	
	public virtual void Start()
	{
		// The volume is stored as a percentage, so 80 becomes 0.8 for the upgrade sound.
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
		width = Screen.width * 0.12f;
		height = Screen.height * 0.2f;
		width = height;
		one_pix = width * 0.1f;
		x = one_pix;
		y = one_pix;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float a = mask_width - width;
			mask_x -= a / 2;
		}
		if (mask_height != height)
		{
			float b = mask_height - height;
			mask_y -= b / 2;
		}
		car_number = PlayerPrefs.GetInt("car_number");
		// Each car keeps its own level under "lvl_armor" followed by the car number, for example
		// "lvl_armor2".
		value = PlayerPrefs.GetInt(RuntimeServices.op_Addition("lvl_armor", car_number));
		money_s = GameObject.Find("money_back").GetComponent("money_back_s") as money_back_s;
		language = PlayerPrefs.GetString("language");
	}
	
	public virtual void Update()
	{
		width = Screen.width * 0.12f;
		height = Screen.height * 0.2f;
		width = height;
		one_pix = width * 0.1f;
		// Screen.width / 2 is integer division. On 1280x720 the side is 144 and one_pix is 14.4,
		// so x = 640 - 144 - 7.2 = 488.8 and y = 720 - 144 - 14.4 = 561.6, which puts the square
		// just left of centre with one_pix below it.
		x = Screen.width / 2 - width - one_pix / 2;
		y = Screen.height - height - one_pix;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		// When time is scaled, for example while paused, the gauge and input are frozen, but a
		// pending reply below is still handled.
		if (Time.timeScale == 1)
		{
			// Level 4 gives 6.4, which is drawn as gauge texture 6. Level 10 gives exactly 16.
			curr_scale = value * 1.6f;
			if (curr_scale <= 16)
			{
			}
			else
			{
				curr_scale = 16;
			}
			if (time < 5)
			{
				time = time + 1;
			}
			if (time == 5)
			{
				mouse_x = Input.mousePosition.x;
				mouse_y = Screen.height - Input.mousePosition.y;
				if (Input.touchCount > 0)
				{
					// Only touch 0 arms the hit test, so a new touch is ignored unless touch 0
					// also began this frame.
					if (TouchPhase.Began == Input.GetTouch(0).phase)
					{
						activate = 1;
					}
				}
				else
				{
					scale = 1;
				}
				if (activate == 1)
				{
					for (i = 0; i < Input.touchCount; i++)
					{
						touch_x = Input.GetTouch(i).position.x;
						// The touch y is flipped to GUI coordinates, whose origin is top-left.
						touch_y = Screen.height - Input.GetTouch(i).position.y;
						// The comparisons are strict, so a touch exactly on an edge counts as
						// outside.
						if (touch_x <= mask_x || touch_x >= mask_x + mask_width || touch_y <= mask_y || touch_y >= mask_y + mask_height)
						{
						}
						else
						{
							scale = 1.1f;
							print("pressed");
							if (TouchPhase.Began == Input.GetTouch(i).phase)
							{
								press();
							}
						}
					}
					activate = 0;
				}
				// Mouse handling runs only in the Windows editor: hovering scales the button to
				// 1.05, holding the button to 1.1, and a click calls press().
				if (RuntimePlatform.WindowsEditor == Application.platform)
				{
					if (Screen.height - Input.mousePosition.y > y && Screen.height - Input.mousePosition.y < y + height && Input.mousePosition.x > x && Input.mousePosition.x < x + width)
					{
						scale = 1.05f;
						GameObject.Find("info_drawer").SendMessage("set_info", 1);
						if (Input.GetMouseButton(0))
						{
							scale = 1.1f;
						}
						if (Input.GetMouseButtonDown(0))
						{
							press();
						}
					}
					else
					{
						scale = 1;
					}
				}
			}
		}
		if (m_result == "yes")
		{
			// Cleared first so that one "yes" leads to exactly one purchase attempt.
			m_result = string.Empty;
			if (value >= 10)
			{
				my_message = GameObject.Instantiate(message, Vector3.zero, Quaternion.Euler(0, 0, 0));
				if (language == "eng")
				{
					my_message.SendMessage("set_text", "YOU HAVE MAXIMUM UPGRADE!");
				}
				else
				{
					my_message.SendMessage("set_text", "МАКСИМАЛЬНО ПРОКАЧЕНО!");
				}
				my_message.SendMessage("button_mode", 1);
				my_message.SendMessage("get_host", gameObject);
			}
			else
			{
				if (money_s.money < prices_int[car_number])
				{
					// Too little money opens the inapp prefab instead, and nothing is deducted.
					GameObject.Instantiate(inapp, transform.position, Quaternion.identity);
				}
				else
				{
					value = value + 1;
					money_s.money = money_s.money - prices_int[car_number];
					PlayerPrefs.SetInt("money", (int)money_s.money);
					PlayerPrefs.SetInt(RuntimeServices.op_Addition("lvl_armor", car_number), (int)value);
					GameObject.Find("scaler_defense").SendMessage("set_armor", value);
					my_sound_upgrade = GameObject.Instantiate(sound_upgrade, Vector3.zero, Quaternion.identity);
					((AudioSource)my_sound_upgrade.GetComponent(typeof(AudioSource))).volume = sound_value;
					// Adds the price to the saved car_cost total.
					PlayerPrefs.SetInt("car_cost", PlayerPrefs.GetInt("car_cost") + prices_int[car_number]);
				}
			}
		}
	}
	
	public virtual void OnGUI()
	{
		GUI.color = new Color(1, 1, 0.8f, 1);
		// Scales everything drawn after this around the square's centre, so 1.1 grows the button
		// by 10% in place.
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		GUI.DrawTexture(new Rect(x, y, width, height), image_on_back);
		GUI.DrawTexture(new Rect(x, y, width, height), scales[(int)curr_scale]);
		GUI.DrawTexture(new Rect(x, y, width, height), image_on_up);
		GUI.DrawTexture(new Rect(x, y, width, height), image_item);
		if (language == "eng")
		{
			GUI.DrawTexture(new Rect(x, y - one_pix * 1.45f, width, height), text);
		}
		else
		{
			GUI.DrawTexture(new Rect(x, y - one_pix * 1.45f, width, height), text_rus);
		}
		// The price image is shifted one one_pix to the left and chosen by car number.
		GUI.DrawTexture(new Rect(x - one_pix, y, width, height), prices[car_number]);
	}
	
	public virtual void press()
	{
		// A dialog opens only when no object tagged tag_message exists, which keeps dialogs from
		// stacking.
		if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
		{
			GameObject.Find("info_drawer").SendMessage("set_info", 1);
			my_message = GameObject.Instantiate(message, Vector3.zero, Quaternion.Euler(0, 0, 0));
			if (language == "eng")
			{
				my_message.SendMessage("set_text", "ARMOR\nBuy this upgrade?");
			}
			else
			{
				my_message.SendMessage("set_text", "БРОНЯ\nКупить этот апгрейд?");
			}
			my_message.SendMessage("button_mode", 2);
			my_message.SendMessage("get_host", gameObject);
		}
	}
	
	public virtual void message_result(string value)
	{
		// Only "yes" triggers a purchase, and any other value is ignored.
		m_result = value;
	}
	
	public virtual void Main()
	{
	}
}
