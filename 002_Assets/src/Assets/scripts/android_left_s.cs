/*
 * Maps press and unpress onto the android_left flag of the player_car object's player_car_s
 * component: 1 while pressed, 0 after. Unlike the throttle and brake controls, Start computes no
 * layout. The mask copies x, y, width and height as they stand when Start runs.
 */
using UnityEngine;

public class android_left_s : MonoBehaviour {
	public 	Texture2D button_image;
		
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
		
	private 	player_car_s player_car_s;
	private 	int draw_me;
		
	//функция срабатывает при загрузке игры (или при запуске префаба)
	public void Start () {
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
			
		// Must succeed before press or unpress is called, or both fail on a null reference.
		player_car_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
	}

	//вызывается внутри каждого кадра рендера
	public void Update () {
			
	}


	public void press () { 
		player_car_s.android_left = 1;
	}
		
	public void unpress() {
		player_car_s.android_left = 0;
	}
}
