/*
 * Shows a donate button whose spinning backdrop sits behind a fixed icon, and on press spawns the
 * inapp prefab under the MainScreen object. Start renames the object and finds that parent. Update
 * places the button in the bottom-right corner every frame, and handles touch and editor mouse
 * input only while no tag_options or tag_message object exists. FixedUpdate advances the spin, and
 * OnGUI draws both layers with the scale that Update leaves.
 */
using UnityEngine;

[System.Serializable]
public class donate_button_s : MonoBehaviour {

public Texture2D button_image_back;
public Texture2D button_image;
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
private int time;
private int i;
private float mouse_x;
private float mouse_y;
private int activate;
private float size;
private float alpha;
private int alpha_rel;
private float lock_x;
private float lock_y;
private float lock_width;
private float lock_height;
private string language;
public donate_button_s(){
scale = 1;
}

public void Start () {
name = "donate_button";
height = Screen.height * 0.3f;
width = height;
if(Application.loadedLevelName == "scene_shop") {
x = Screen.width - width;
y  = Screen.height - height;
}
else {
x = Screen.width / 2 - width / 2;
y = Screen.height / 2 - height / 2;
x-=width/1.5f;
y+=height/22;
}
mask_width = width;
mask_height = height;

mask_x = x;
mask_y = y;

if(mask_width != width)
{
float dif_in_w;
dif_in_w =  mask_width - width;
mask_x -= dif_in_w / 2;
}
if(mask_height != height)
{
float dif_in_h;
dif_in_h = mask_height - height;
mask_y -= dif_in_h/2;
}

size = 1500;

// parent must exist when press runs, because the spawned inapp is parented to its transform.
parent = GameObject.Find("MainScreen");
}




private int one_load;
public void Update () {
if(one_load == 0){
one_load=1;
language = PlayerPrefs.GetString("language");
}


// These values replace the Start layout every frame. At a 1000 px tall screen the button is 150 px
// square, with its corner 172.5 px from the right and bottom edges in scene_shop and 202.5 px
// elsewhere.
height = Screen.height * 0.15f;
width = height;
if(Application.loadedLevelName == "scene_shop") {
x = Screen.width - width*1.15f;
y  = Screen.height - height*1.15f;
}
else {
x = Screen.width - width*1.35f;
y = Screen.height - height*1.35f;
}

mask_width = width;
mask_height = height;

mask_x = x;
mask_y = y;
if(GameObject.FindGameObjectsWithTag("tag_options").Length == 0)
if(GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
{
lock_width = width / 5;
lock_height = height;
lock_y = y;
lock_x = x + width - lock_width * 1.5f;
// The first five unblocked Update calls only count up. After that, input is processed every frame.
if(time < 5) time+=1;
if(time == 5)
{

mouse_x = Input.mousePosition.x;
mouse_y = Screen.height - Input.mousePosition.y;

if(Input.touchCount > 0)
{
if(Input.GetTouch(0).phase == TouchPhase.Began)
{
activate = 1;
}
}
else
{
scale = 1.0f;
}

if(activate == 1)
{
for(i = 0; i < Input.touchCount; i+=1)
{
touch_x = Input.GetTouch(i).position.x;
touch_y = Screen.height - Input.GetTouch(i).position.y;

if((touch_x > mask_x) && (touch_x < mask_x + mask_width) && (touch_y > mask_y) && (touch_y < mask_y + mask_height))
{
scale = 1.1f;
print("pressed");
if(Input.GetTouch(i).phase == TouchPhase.Began)
{
press();
}
}

}
activate = 0;
}

if(Application.platform == RuntimePlatform.WindowsEditor)
{
	if(Screen.height - Input.mousePosition.y > y)
	if(Screen.height - Input.mousePosition.y < y + height)
	if(Input.mousePosition.x > x)
	if(Input.mousePosition.x < x + width)
			{
			scale = 1.05f;
			if(Input.GetMouseButton(0))
			{
			scale = 1.1f;
			}
			if(Input.GetMouseButtonDown(0))
			{
			press();
			}
			return;
			}
			scale = 1;
}
}	//TIME	
}
}
private float angle;
public void FixedUpdate () {
// The angle grows by a quarter degree per physics step, so the spin speed follows the fixed
// timestep rather than the frame rate.
angle+=0.25f;
}
public void OnGUI () {
GUI.depth = -500;
// The backdrop is drawn at twice the press scale and rotated about the button centre. The matrix
// is then reset, so the icon is drawn unrotated at the plain press scale.
GUIUtility.ScaleAroundPivot(new Vector2(scale*2, scale*2), new Vector2(x+width/2, y+height/2));
GUIUtility.RotateAroundPivot (angle, new Vector2 (x+width/2, y+height/2));

GUI.DrawTexture(new Rect(x, y, width, height), button_image_back);
GUI.matrix = Matrix4x4.identity;
GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x+width/2, y+height/2));
GUI.DrawTexture(new Rect(x, y, width, height), button_image);
}

public GameObject inapp;
public GameObject parent;

public void press(){
Instantiate(inapp, transform.position, Quaternion.identity, parent.transform);
}

}
