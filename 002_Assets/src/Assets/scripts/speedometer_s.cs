/*
 * Draws a speedometer dial with a needle rotated about its centre, from player_car_s values read
 * each physics step. During the race the needle follows speed plus add_speed. Before the race,
 * first_speed drives it, and reaching base_max_speed shakes the gauge and tints it red.
 */
using UnityEngine;

[System.Serializable]
public class speedometer_s : MonoBehaviour {
public Texture2D back_image;
[HideInInspector]
public float width;
[HideInInspector]
public float height;
[HideInInspector]
public float x;
[HideInInspector]
public float y;
private float one_pix;

	public Texture2D arrow_image;
	private float arrow_x;
	private float arrow_y;
	private float arrow_width;
	private float arrow_height;
	private float default_angle;
	private float angle;
	private player_car_s car_s;
private Color col_green;
private Color col_red;
private Color my_color;
private float rand;
public speedometer_s(){
col_red = new Color(1, 0.5f, 0.5f, 1);
my_color =  new Color(0.5f, 1, 0.5f, 1);
}

	public void Start () {
	car_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
	}

public void FixedUpdate()
{
one_pix = Screen.height * 0.02f;

height = Screen.height * 0.33f;
width = height;

x = Screen.width - width*1.96f;

y = Screen.height - height*1.4f;

arrow_height = height / 2;
arrow_width = arrow_height/6;
arrow_x = x + width/2 - arrow_width/2;
arrow_y = y + height/2 - one_pix;

default_angle = 45;


if(car_s.start_race == 1)
{
// The needle starts at 45 degrees and is clamped there. For example, speed 0.4 with no add_speed
// gives 45 + 0.4 * 225 = 135.
angle = default_angle + ((car_s.speed + car_s.add_speed)*225);
if(angle < default_angle) angle = default_angle;

my_color = new Color(1, 1, 1, 1);
rand = 0;
}
else
{
angle = default_angle + ((car_s.first_speed)*255);
if(angle < default_angle) angle = default_angle;

// At the limit, the needle jitters by up to 2 degrees and the colour moves 10% toward col_red per
// step. rand offsets both the dial and the needle by up to 2 px.
if(car_s.first_speed == car_s.base_max_speed)
{
angle-=2;
angle += Random.value * 4;
my_color = Color.Lerp(my_color, col_red, 0.1f);

rand = -2;
rand += Random.value * 4;
}
else
{
rand = 0;
my_color = new Color(1, 1, 1, 1);
}
}
}

public void OnGUI () {
GUI.color = my_color;
GUI.DrawTexture(new Rect(x + rand, y + rand, width, height), back_image);
GUIUtility.RotateAroundPivot (angle, new Vector2 (x + width/2, y + height/2));
GUI.DrawTexture(new Rect(arrow_x + rand, arrow_y + rand, arrow_width, arrow_height), arrow_image);
}

public void press(){
print("!!!!!!!!!!!!!!!!!!");
}
}
