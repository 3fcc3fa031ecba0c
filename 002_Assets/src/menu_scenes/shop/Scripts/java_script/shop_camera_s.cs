/*
 * Keeps the shown car index in its own field and clamps it to 0..10 as the flags arrive. Each
 * frame it copies that index, with that car's engine and hydraulics levels, into the shop_speed
 * and shop_hydraulics bars found in Start. A purchase takes two steps: a buy flag opens one
 * dialog, and its answer, stored by message_result, is acted on at the next Update and then
 * cleared.
 */
using UnityEngine;

// магазин: кнопки влево/вправо/купить ставят его флаги android_* на один кадр; показывает машины 0..10 на полосах
// и продаёт показанную машину через message_s (да/нет), а когда денег не хватает - открывает панель inapp.
[System.Serializable]
public class shop_camera_s : MonoBehaviour {
	public int[] prices_int;
	public GameObject message;
	public GameObject inapp;
	[HideInInspector]
	public int android_left;
	[HideInInspector]
	public int android_right;
	[HideInInspector]
	public int android_enter;

	private int car_number;
	private shop_speed_s speed_s;
	private shop_hydraulics_s hydraulics_s;
	private string m_result = "";
	private GameObject my_message;
	private string language;

	public virtual void Start () {
		language = PlayerPrefs.GetString("language");
		speed_s = GameObject.Find("shop_speed").GetComponent<shop_speed_s>();
		hydraulics_s = GameObject.Find("shop_hydraulics").GetComponent<shop_hydraulics_s>();
	}

	public virtual void Update () {
		// If both flags are set in one frame they cancel out: car 5 goes to 4 and back to 5.
		if(android_left == 1 && car_number > 0) car_number--;
		if(android_right == 1 && car_number < 10) car_number++;
		speed_s.car_mesh_number = car_number;
		hydraulics_s.car_mesh_number = car_number;
		speed_s.set_engine(PlayerPrefs.GetInt("lvl_engine" + car_number)); // полосы показывают апгрейды самой показанной машины.
		hydraulics_s.set_hydra(PlayerPrefs.GetInt("lvl_hydra" + car_number));

		// The tag check keeps a second dialog from opening while one is still on screen.
		if(android_enter == 1 && GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
		{
			my_message = Instantiate(message, Vector3.zero, Quaternion.Euler(0, 0, 0));
			if(language == "eng")
				my_message.SendMessage("set_text", "Buy this car for " + prices_int[car_number] + "$?");
			else
				my_message.SendMessage("set_text", "Купить эту машину за " + prices_int[car_number] + "$?");
			my_message.SendMessage("button_mode", 2);
			my_message.SendMessage("get_host", gameObject);
		}

		if(m_result == "yes")
		{
			// Money equal to the price is enough: 5000 buys car 1 and leaves 0.
			if(PlayerPrefs.GetInt("money") < prices_int[car_number])
				Instantiate(inapp, transform.position, Quaternion.identity);
			else
			{
				PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - prices_int[car_number]);
				PlayerPrefs.SetInt("car_number", car_number);
				PlayerPrefs.SetInt("CarBought", 1);
			}
		}
		// The answer is cleared every frame, so one "yes" buys only once.
		m_result = "";
	}

	public virtual void OnGUI () {
		GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.08f), prices_int[car_number] + "$");
	}

	public virtual void message_result(string value) {
		m_result = value;
	}
}
