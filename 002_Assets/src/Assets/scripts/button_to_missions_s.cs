/*
 * Draws a localized button that sends the player to the missions scene on a tap, an editor mouse
 * click or the Escape key. Start reads the language once. While no tag_message object exists,
 * Update handles Escape, rebuilds the layout from the screen size and reads input. OnGUI draws the
 * texture for that language, scaled by the press feedback that Update leaves in scale.
 */
using UnityEngine;

[System.Serializable]
public class button_to_missions_s : MonoBehaviour {

public Texture2D button_image;
public Texture2D button_image_rus;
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
private float one_pix;
private string language;
public button_to_missions_s(){
scale = 1;
}

public void Start () {
language = PlayerPrefs.GetString("language");
x = Screen.width / 2 - width / 2;
y = Screen.height / 2 - height / 2;
width = Screen.width / 5;
height = Screen.height / 8;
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
}

public void Update () {
	if(GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
	{
	if(Input.GetKeyDown ("escape")) 
	Application.LoadLevel("scene_missions");
// The layout is rebuilt every frame so it follows resolution changes. At a 1000 px tall screen
// this gives y -24, height 100, width 290 and x about 64.4, so the button sits slightly above the
// top edge.
y = Screen.height * -0.024f;
	height = Screen.height * 0.1f;
	width = height * 2.9f;
	x = width / 4.5f;

	mask_width = width;
mask_height = height;

mask_x = x;
mask_y = y;
// Input is ignored for the first five Update calls. Once time reaches 5 it stays there, and input
// runs every frame after that.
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

// activate is set only when touch 0 begins. The hit test therefore runs only on that frame, and
// press fires only for touches that begin inside the mask.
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
public void OnGUI () {
GUI.color = new Color(1, 1, 1, 1);
GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width/2, y + height/2));
if(language == "eng")
GUI.DrawTexture(new Rect(x, y, width, height), button_image);
else
GUI.DrawTexture(new Rect(x, y, width, height), button_image_rus);
}

public void press(){

Application.LoadLevel("scene_missions");
}
}
