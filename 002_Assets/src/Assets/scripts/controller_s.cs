/*
 * Runs a race. Start gathers the enemy cars tagged tag_enemy, the player car and the count of
 * control points. Each FixedUpdate then records finishing order, shakes the camera and eases it
 * back to rest, and advances the race clock. When the player finishes, it spawns the finish GUI,
 * sends it place, time, prize and bonus, unlocks the next level on a win and stores a best time.
 * The cam_quake and cam_quake_force messages set the shake amplitude, decay and return speed,
 * subject to cooldowns.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class controller_s : MonoBehaviour {
	public int need_laps;
	private enemy_s car1_s;
	private enemy_s car2_s;
	private enemy_s car3_s;
	private enemy_s car4_s;
	private enemy_s car5_s;
	private player_car_s player_car_s;
	private int total_points;
	/// <summary>
	/// Driver names in finishing order, index 0 being first; an empty string marks a place not yet
	/// taken.
	/// </summary>
	private string[] finish;
	/// <summary>
	/// Holds at most five enemies; Start fills it in the order FindGameObjectsWithTag returns them.
	/// </summary>
	private enemy_s[] enemy_s;
	public GUIStyle font;
	private int curr_place;
	private int i;
	private int i2;


	private GameObject[] all_enemy;


	private int total_enemy;


	private Camera real_camera;


	private float start_z;


	/// <summary>
	/// Current shake amplitude, reduced by quake_down_speed each fixed step and clamped at zero.
	/// </summary>
	private float quake_bias;


	/// <summary>
	/// Divisor for easing the camera back: 1 snaps it home in one step, and 4 closes a quarter of
	/// the gap each step.
	/// </summary>
	private float cam_to_start_speed;


	private float quake_down_speed;


	private int one_finish;


	private GameObject my_finish_gui;


	public GameObject finish_gui;


	public Vector3 my_time;


	public int sceneNumber;


	private float min;


	private float sec;


	private float mil;


	private float bestSeconds;


	public int[] prizes;


	/// <summary>
	/// Fixed steps since the last accepted shake, capped at 100, used as a cooldown.
	/// </summary>
	private int quake_rel;


	/// <summary>
	/// Counts down 50 steps after a forced shake; ordinary shakes are refused until it reaches
	/// zero.
	/// </summary>
	private int was_force;

	public controller_s()
	{
		finish = new string[6];
		this.enemy_s = new enemy_s[5];
		cam_to_start_speed = 1;
		prizes = new int[6];
	}
	public virtual void Start()
	{
		all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
		for (i = 0; i < all_enemy.Length; i++)
		{
			this.enemy_s[i] = (all_enemy[i].GetComponent("enemy_s") as enemy_s);
		}
		total_enemy = GameObject.FindGameObjectsWithTag("tag_enemy").Length;
		this.player_car_s = (GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s);
		total_points = GameObject.FindGameObjectsWithTag("tag_control_point").Length;
		// Only total_enemy + 1 places are cleared and scanned, one for each car including the
		// player.
		for (i = 0; i < (total_enemy + 1); i++)
		{
			finish[i] = string.Empty;
		}
		real_camera = (Camera)GameObject.Find("real_camera").GetComponent(typeof(Camera));
		start_z = real_camera.transform.localPosition.z;
		GameObject.Find("gui").SendMessage("set_max_lap", need_laps);
		Debug.Log(RuntimeServices.op_Addition("sceneResult =", PlayerPrefs.GetInt("2LevelOpened")));
	}
	
	public virtual void FixedUpdate()
	{
		// A car finishes once passed_point exceeds total_points * need_laps + 1, e.g. 10 points
		// and 3 laps need 32. was_finish makes each car count once. The player is checked before
		// enemies, so in a same-step tie the player takes the lower place. A second enemy
		// finishing in the same step goes into the next slot through ++i2.
		for (i2 = 0; i2 < (total_enemy + 1); i2++)
		{
			if (finish[i2] == string.Empty)
			{
				if (this.player_car_s.passed_point > total_points * need_laps + 1 && this.player_car_s.was_finish == 0)
				{
					this.player_car_s.was_finish = 1;
					finish[i2] = this.player_car_s.driver_name;
				}
				for (i = 0; i < total_enemy; i++)
				{
					if (this.enemy_s[i].passed_point > total_points * need_laps + 1 && this.enemy_s[i].was_finish == 0)
					{
						this.enemy_s[i].was_finish = 1;
						if (finish[i2] == string.Empty) // иначе место уже занял финишировавший в этом же шаге
						{
							finish[i2] = this.enemy_s[i].driver_name;
						}
						else
						{
							finish[++i2] = this.enemy_s[i].driver_name;
						}
					}
				}
			}
		}
		Vector3 cam_pos;
		// Each axis is offset by a random amount in [-bias, +bias], e.g. bias 0.2 moves each axis
		// by up to 0.2, and then the bias decays.
		if (quake_bias > 0)
		{
			cam_pos = real_camera.transform.localPosition;
			cam_pos.x -= quake_bias;
			cam_pos.x += (quake_bias * 2 * UnityEngine.Random.value);
			cam_pos.z -= quake_bias;
			cam_pos.z += (quake_bias * 2 * UnityEngine.Random.value);
			cam_pos.y -= quake_bias;
			cam_pos.y += (quake_bias * 2 * UnityEngine.Random.value);
			real_camera.transform.localPosition = cam_pos;
			quake_bias -= quake_down_speed;
			if (!(quake_bias >= 0))
			{
				quake_bias = 0;
			}
		}
		// Eases the camera toward x 0, y 0 and z start_z by 1/cam_to_start_speed of the remaining
		// gap; e.g. a z gap of 2 with speed 4 moves it 0.5. This needs a nonzero values.z from the
		// quake messages.
		cam_pos = real_camera.transform.localPosition;
		cam_pos.x -= cam_pos.x / cam_to_start_speed;
		cam_pos.y -= cam_pos.y / cam_to_start_speed;
		cam_pos.z -= (cam_pos.z - start_z) / cam_to_start_speed;
		real_camera.transform.localPosition = cam_pos;
		// one_finish makes the finish screen appear only once.
		if (this.player_car_s.was_finish == 1 && one_finish == 0)
		{
			one_finish = 1;
			my_finish_gui = Instantiate(finish_gui, Vector3.zero, Quaternion.identity);
			this.player_car_s.SendMessage("finish_now");
			GameObject gui = GameObject.Find("gui");
			gui.SetActive(false);
			for (i = 0; i < 6; i++)
			{
				print(finish[i]);
				if (finish[i] == this.player_car_s.driver_name)
				{
					// A win unlocks the next level, e.g. sceneNumber 5 sets "6LevelOpened"; scene
					// 24 unlocks nothing.
					if (i == 0)
						if (sceneNumber != 24)
							PlayerPrefs.SetInt(RuntimeServices.op_Addition(sceneNumber+1, "LevelOpened"), 1);
					my_finish_gui.SendMessage("set_place", i + 1);
					my_time = new Vector3(Mathf.Floor(my_time.x), Mathf.Floor(my_time.y), Mathf.Floor(my_time.z));
					my_finish_gui.SendMessage("set_time", my_time);
					// prizes is indexed by place, so it needs an entry for each of the six places.
					my_finish_gui.SendMessage("set_prize", prizes[i]);
					my_finish_gui.SendMessage("set_bonus", this.player_car_s.bonus);
					// The best time is kept in whole seconds, min * 60 + sec with the third
					// component dropped, e.g. 1:25 stores 85. It is saved when lower than the
					// stored value or when nothing (0) is stored yet.
					bestSeconds = my_time.x * 60 + my_time.y;
        		    if (bestSeconds < PlayerPrefs.GetFloat("BestTimeFloat") || PlayerPrefs.GetFloat("BestTimeFloat") == 0f) {
                        PlayerPrefs.SetFloat("BestTimeFloat", bestSeconds);
                    }
				}
			}
		}
		if (this.player_car_s.start_race == 1 && this.player_car_s.was_finish == 0)
		{
			// The third component rises by 0.8 each fixed step and rolls over at 60, so one second
			// passes every 75 fixed steps; minutes are capped at 99.
			mil += 0.8f;
			if (!(mil < 60))
			{
				sec += 1;
				mil = 0;
			}
			if (!(sec < 60))
			{
				sec = 0;
				min += 1;
			}
			if (!(min <= 99))
			{
				min = 99;
			}
			my_time = new Vector3(min, sec, mil);
		}
		if (quake_rel < 100)
		{
			quake_rel++;
		}
		if (was_force > 0)
		{
			was_force--;
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
	}
	
	public virtual void cam_quake(Vector3 values)
	{
		// Accepted only when more than 5 steps have passed since the last shake and no forced
		// shake is active. values.x is the amplitude, y the decay per step and z the return
		// divisor.
		if (quake_rel > 5 && was_force == 0)
		{
			quake_rel = 0;
			quake_bias = values.x;
			quake_down_speed = values.y;
			cam_to_start_speed = values.z;
		}
	}
	
	public virtual void cam_quake_force(Vector3 values)
	{
		// Needs over 50 steps of cooldown and ignores was_force, then blocks ordinary shakes for
		// the next 50 steps.
		if (quake_rel > 50)
		{
			was_force = 50;
			quake_rel = 0;
			quake_bias = values.x;
			quake_down_speed = values.y;
			cam_to_start_speed = values.z;
		}
	}
	public virtual void Main()
	{
	}
}
