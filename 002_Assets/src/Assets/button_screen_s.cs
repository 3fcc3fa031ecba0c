/*
 * Toggles a saved control-mode setting between 0 and 1 from a tappable bar in the options screen.
 * Start computes the bar's layout and reads "screen_mode" and "language" from PlayerPrefs. Each
 * Update recomputes the layout from the current screen size and, once five frames have passed and
 * no object tagged "tag_message" exists, hit-tests touches (or the mouse in the Windows editor)
 * against the mask rectangle and calls press. press flips value and writes it back at once. OnGUI
 * reads value and scale to draw the bar and its label.
 */
using UnityEngine;

[System.Serializable]
public class button_screen_s : MonoBehaviour
{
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

	/// <summary>
	/// Zoom factor that OnGUI applies around the bar's centre: 1 when idle, 1.05 under the editor
	/// mouse, and 1.1 while pressed.
	/// </summary>
	private float scale=1;
	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	private int time;
	private int i;

	private float mouse_x;
	private float mouse_y;
	private int activate;
	
	public GUIStyle font;
	public GUIStyle font2;
	private float size;
	private float alpha;
	private int alpha_rel;
	private float lock_x;
	private float lock_y;
	private float lock_width;
	private float lock_height;
	/// <summary>
	/// Row index: each step moves the bar down by one bar height.
	/// </summary>
	public float line_number;
	private float value;
	private int rel;
	private Vector2[] scr_text=new Vector2[10];
	private float curr_res;
	private string language;

	public virtual void Start () 
	{
		// For example, on a 1920x1080 screen the height is 108 and the width 648, so x=636 and
		// y=286.2+108*line_number.
		height=Screen.height*0.1f;
		width=height*6;
		x=Screen.width/2-width/2;
		y=Screen.height*0.265f+height*line_number;
		mask_width=width;
		mask_height=height;
		mask_x=x;
		mask_y=y;
		if(mask_width!=width)
		{
			float detla=mask_width-width;
			mask_x-=detla/2;
		}
		if(mask_height!=height)
		{
			float detla=mask_height-height;
			mask_y-=detla/2;
		}
		size=2000;

		// GetFloat returns 0 when the key is missing, so a first run shows mode 0.
		value=PlayerPrefs.GetFloat("screen_mode");

		scr_text[0]=new Vector2(800,600);
		scr_text[1]=new Vector2(1024,768);
		scr_text[2]=new Vector2(1152,864);
		scr_text[3]=new Vector2(1280,720);
		scr_text[4]=new Vector2(1280,768);
		scr_text[5]=new Vector2(1280,800);
		scr_text[6]=new Vector2(1360,768);
		scr_text[7]=new Vector2(1366,768);
		scr_text[8]=new Vector2(1600,900);
		scr_text[9]=new Vector2(1900,1200);

		language=PlayerPrefs.GetString("language");
	}

	public virtual void Update () 
	{
		// While a "tag_message" object exists, layout and input are skipped and scale keeps
		// whatever value it last had.
		if(GameObject.FindGameObjectsWithTag("tag_message").Length==0)
		{
			height=Screen.height*0.1f;
			width=height*6;
			x=Screen.width/2-width/2;
			y=Screen.height*0.265f+height*line_number;
			lock_width=width/5;
			lock_height=height;
			lock_y=y;
			lock_x=x+width-lock_width*1.5f;
			mask_width=width;
			mask_height=height;
			mask_x=x;
			mask_y=y;

			// time stops at 5, so input is ignored only for the first five counted frames.
			if(time<5)time++;
			if(time==5)
			{
				mouse_x=Input.mousePosition.x;
				mouse_y=Screen.height-Input.mousePosition.y;
				// activate is set only when the first touch began this frame. Every touch is then
				// hit-tested, but press fires only for a touch whose phase is Began inside the
				// rectangle. With no touches, scale returns to 1.
				if(Input.touchCount>0)
				{
					if(Input.GetTouch(0).phase==TouchPhase.Began)
					{
						activate=1;
					}
				}
				else scale=1;
				if(activate==1)
				{
					for(i=0;i<Input.touchCount;i++)
					{
						touch_x=Input.GetTouch(i).position.x;
						touch_y=Screen.height-Input.GetTouch(i).position.y;
						
						if(touch_x>mask_x&&touch_x<mask_x+mask_width&&touch_y>mask_y&&touch_y<mask_y+mask_height)
						{
							scale=1.1f;
							print("pressed");
							if(Input.GetTouch(i).phase==TouchPhase.Began)
							{
								press();
							}
						}
					}
					// Cleared so that the next press needs a fresh Began touch.
					activate=0;
				}
				// In the nested ifs, the else binds to the innermost if, so scale resets only when
				// the mouse is past the bar's right edge.
				if(Application.platform==RuntimePlatform.WindowsEditor)
				{
					if(Screen.height-Input.mousePosition.y>y)
					if(Screen.height-Input.mousePosition.y<y+height)
					if(Input.mousePosition.x>x)
					if(Input.mousePosition.x<x+width)
					{
						scale=1.05f;
						if(Input.GetMouseButton(0)) scale=1.1f;
						if(Input.GetMouseButtonDown(0))press();
					}
					else scale=1;
				}
			}
		}
		alpha=0.85f;
	}

	public virtual void FixedUpdate (){}

	public virtual void OnGUI () 
	{
		// A lower depth draws on top, so this sits above the sliders at -1100 and the dimming
		// overlay at -1000.
		GUI.depth=-1200;
		GUIUtility.ScaleAroundPivot (new Vector2 (scale, scale),new Vector2 (x+width/2, y+height/2));
		GUI.DrawTexture(new Rect(x,y,width,height),button_image);


		// This multiplies onto the matrix already scaled by scale, so the label gets both factors;
		// on a 1920-wide screen the text factor is 0.96.
		GUIUtility.ScaleAroundPivot (new Vector2 (Screen.width/size, Screen.width/size), new Vector2 (Screen.width/2, y+height/2));

		GUI.color=new Color(1,1,1,1);
		// Any language other than "eng", including the empty string from a missing key, shows the
		// non-English label.
		if(language=="eng")
		{
			if(value==0)
			{
				// The font2 copy, offset by 3 pixels, is drawn first as a shadow under the font
				// copy.
				GUI.Label(new Rect(x+3,y+3,width,height), "CONTROL: "+"TILT",font2);
				GUI.Label(new Rect(x,y,width,height), "CONTROL: "+"TILT",font);
			}
			else
			{
				GUI.Label(new Rect(x+3,y+3,width,height), "CONTROL: "+"BUTTONS",font2);
				GUI.Label(new Rect(x,y,width,height), "CONTROL: "+"BUTTONS",font);
			}
		}
		else 
		{
			if(value==0)
			{
				GUI.Label(new Rect(x+3,y+3,width,height), "УПРАВЛЕНИЕ: "+"НАКЛОН",font2);
				GUI.Label(new Rect(x,y,width,height), "УПРАВЛЕНИЕ: "+"НАКЛОН",font);
			}
			else
			{
				GUI.Label(new Rect(x+3,y+3,width,height), "УПРАВЛЕНИЕ: "+"КНОПКИ",font2);
				GUI.Label(new Rect(x,y,width,height), "УПРАВЛЕНИЕ: "+"КНОПКИ",font);
			}
		}
	}

	public virtual void press () 
	{
		// Any value other than 1 becomes 1, so the setting alternates 0, 1, 0.
		if(value==1) value=0;
		else value=1;
		PlayerPrefs.SetFloat("screen_mode",value);
	}
}
