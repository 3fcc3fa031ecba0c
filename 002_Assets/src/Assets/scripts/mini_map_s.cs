/*
 * Draws a minimap texture with markers for the player car and for the objects tagged tag_enemy
 * when Start ran. Every third physics step, FixedUpdate refreshes the layout and the marker
 * positions, turning world z and x into map x and y. OnGUI scales the map by the inverse of
 * global_size, then mirrors the marker layer by flip_x and flip_y. With map_correction on, the
 * path of the first enemy is sampled and drawn as well.
 */
using UnityEngine;

[System.Serializable]
public class mini_map_s : MonoBehaviour {
public float global_size;
private int i;
public Texture2D enemy_image;
public Texture2D player_image;
public Texture2D curr_map;
public float map_x;
public float map_y;
private float my_map_x;
private float my_map_y;
private float map_width;
private float map_height;
public Vector2 start_coords;
public Vector2 scales;
private GameObject[] enemys = new GameObject[7];
private Vector2[] enemy_coord = new Vector2[7];
private float enemy_width;

private Vector2[] enemy_coord_test = new Vector2[1000];
private int test_coord;
private int test_coord_step;
private float size_scale;
private float screen_size;

	private player_car_s player_s;
private Vector2 player_coord;
public int flip_x;
public int flip_y;
public bool rechange;
private int refresh_coord = 2; // координаты считаются уже в первом шаге
public bool map_correction;
public void Start () {
player_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
enemys = GameObject.FindGameObjectsWithTag("tag_enemy");
}

public void FixedUpdate () {
// Inspector signs are overridden here: a nonzero flip_y always mirrors the markers vertically
// about the map's top-left corner.
flip_x = Mathf.Abs(flip_x);
flip_y = Mathf.Abs(flip_y);
flip_y = -flip_y;

refresh_coord+=1;
if(refresh_coord == 3)
{
refresh_coord = 0;
enemy_width = Screen.height * 0.01f;
size_scale = global_size * Screen.height;

screen_size = Screen.height * 0.0023f;

my_map_x = map_x * Screen.height;
my_map_y = map_y * Screen.height;

map_width = Screen.height * 0.25f;
map_height = map_width;

for(i = 0; i < enemys.Length; i+=1)
{
// For example, Screen.height 1000 gives screen_size 2.3, so start_coords.x 10, world z 50 and
// scales.x 0.5 give (10 + 25) * 2.3 = 80.5 px. enemy_coord has seven slots, so this loop relies on
// at most seven tagged enemies.
enemy_coord[i].x = (start_coords.x + enemys[i].transform.position.z * scales.x) * screen_size;
enemy_coord[i].y = (start_coords.y + enemys[i].transform.position.x * scales.y) * screen_size;
}

player_coord.x = (start_coords.x + player_s.transform.position.z * scales.x) * screen_size;
player_coord.y = (start_coords.y + player_s.transform.position.x * scales.y) * screen_size;
}

if(map_correction){
// One sample of enemys[0] is stored every 20 physics steps, up to 990 samples. Slots that are
// never filled stay zero and map to start_coords.
if(test_coord < 990)
{
test_coord_step+=1;
if(test_coord_step == 20)
{
test_coord_step = 0;
enemy_coord_test[test_coord].x = enemys[0].transform.position.z;
enemy_coord_test[test_coord].y = enemys[0].transform.position.x;
test_coord+=1;
}
}
}

}

public void OnGUI () {
// Dividing Screen.height by size_scale equals 1 / global_size, so global_size 0.5 draws the map at
// twice its size, pivoting on its top-left corner.
GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / size_scale, Screen.height / size_scale), new Vector2(my_map_x, my_map_y));

GUI.DrawTexture(new Rect(my_map_x, my_map_y, map_width, map_height), curr_map);

GUIUtility.ScaleAroundPivot(new Vector2(flip_x, flip_y), new Vector2(my_map_x, my_map_y));

for(i = 0; i < enemys.Length; i+=1)
{
// rechange swaps the two map axes for every marker.
if(!rechange)
GUI.DrawTexture (new Rect(my_map_x + (enemy_coord[i].x-enemy_width/2), my_map_y + (enemy_coord[i].y-enemy_width/2),enemy_width, enemy_width), enemy_image);
else
GUI.DrawTexture (new Rect(my_map_x + (enemy_coord[i].y-enemy_width/2), my_map_y + (enemy_coord[i].x-enemy_width/2),enemy_width, enemy_width), enemy_image);
}

if(!rechange)
GUI.DrawTexture(new Rect(my_map_x + (player_coord.x - enemy_width/2), my_map_y + (player_coord.y - enemy_width/2), enemy_width, enemy_width), player_image);
else
GUI.DrawTexture(new Rect(my_map_x + (player_coord.y - enemy_width/2), my_map_y + (player_coord.x - enemy_width/2), enemy_width, enemy_width), player_image);

if(map_correction)
{
for(i = 0; i < 1000; i+=1)
{
float test_coord_x;
float test_coord_y;
test_coord_x = (start_coords.x + enemy_coord_test[i].x * scales.x) * screen_size;
test_coord_y = (start_coords.y + enemy_coord_test[i].y * scales.y) * screen_size;
if(!rechange)
GUI.DrawTexture (new Rect(my_map_x + (test_coord_x-enemy_width/2), my_map_y + (test_coord_y-enemy_width/2),enemy_width, enemy_width), enemy_image);
else
GUI.DrawTexture (new Rect(my_map_x + (test_coord_y-enemy_width/2), my_map_y + (test_coord_x-enemy_width/2),enemy_width, enemy_width), enemy_image);

}
}
}
}
