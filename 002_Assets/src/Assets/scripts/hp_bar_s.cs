/*
 * Shows the player's health as one of several frame textures along the bottom edge. When health
 * changes, it shakes the bar and spawns a column of hp_ef particles. FixedUpdate recomputes the
 * layout, shake and frame from player_car_s.hp, and OnGUI only draws the chosen frame.
 */
using UnityEngine;

[System.Serializable]
public class hp_bar_s : MonoBehaviour {
private int i;
public Texture2D[] frames;
private float x;
private float y;

private float width;
private float height;
private float one_pix;
private player_car_s player_s;
private float curr_frame;
private float pre_hp;
public GameObject hp_ef;
private int ef_rel;
private float shake;
public void Start () {

player_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
pre_hp = player_s.hp;
}

public void FixedUpdate () {

if (ef_rel < 100) ef_rel+=1;

one_pix = Screen.height * 0.02f;

height = Screen.height * 0.1f;
width = height * 3;

x = Screen.width - width * 2.10f;

y = Screen.height - height - one_pix;
// The shake starts at one_pix and decays by a tenth per step, jittering the bar by up to that
// amount in each direction.
if(shake>0.01f){
	shake-=shake/10;
	x-=shake;
	x+=Random.value*shake*2;
	y-=shake;
	y+=Random.value*shake*2;
}


// hp maps to frames 0 to 9, so frames needs ten entries. For example, hp 0.5 gives Ceil(4.5) = 5.
curr_frame = Mathf.Ceil(player_s.hp * 9);

if(player_s.hp == 1) curr_frame = 9;
if(player_s.hp <= 0) curr_frame = 0;

if(pre_hp != player_s.hp)
{
shake = one_pix;
// Bursts need more than 30 physics steps since the last one. Each burst stacks twelve particles at
// height/15 intervals.
if(ef_rel > 30){
ef_rel = 0;
for(i = 1; i < 13; i+=1)
{
Instantiate(hp_ef, new Vector3(0, 0, 0), Quaternion.identity).SendMessage("set_coord", new Vector2
(x + (1 - player_s.hp) * (one_pix * 13.5f), y + (i * (height / 15))));
}
}
}

pre_hp = player_s.hp;
}

public void OnGUI () {
GUI.DrawTexture(new Rect(x, y, width, height), frames[(int)curr_frame]);
}
}
