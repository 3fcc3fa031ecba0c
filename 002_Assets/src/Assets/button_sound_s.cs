/*
 * Cycles a sound volume in steps of 10, on a 0–100 scale, stored under "sound_value". Its layout
 * and input handling match the other option bars: Update recomputes the geometry, waits five
 * frames, and hit-tests touches or the editor mouse to call press. press advances the value and
 * plays a short preview at the new volume. Note that sound_slider_s writes the same key on a 0–1
 * scale.
 */
using UnityEngine;

[System.Serializable]
public class button_sound_s : MonoBehaviour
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
	public int line_number;
	private float value;
	public GameObject sound_change;
	private GameObject my_sound_change;
	
	public virtual void Start () 
	{
		// Update replaces these figures from its first frame with a layout based on height.
		width=Screen.width*0.2640002f;
		height=Screen.height*0.07799998f;
		x=Screen.width/2-width/2;
		y=Screen.height*0.2940002f;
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
		
		value=PlayerPrefs.GetFloat("sound_value");
	}
	
	public virtual void Update () 
	{
		if(GameObject.FindGameObjectsWithTag("tag_message").Length==0)
		{
			// For example, at 1000 pixels tall the height is 76 and the width 456, centred
			// horizontally.
			height=Screen.height*0.076f;
			width=height*6;
			x=Screen.width/2-width/2;
			y=Screen.height*0.265f+height*line_number;
			lock_width=width/5;
			lock_height=height;
			lock_y=y;
			lock_x=x+width-lock_width*1.5f;
			// The mask matches the visible bar exactly, so touches are tested against the drawn
			// rectangle.
			mask_x=x;mask_y=y;mask_width=width;mask_height=height;
			
			if(time<5)time++;
			if(time==5)
			{
				mouse_x=Input.mousePosition.x;
				mouse_y=Screen.height-Input.mousePosition.y;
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
					// Every current touch is checked, but press runs only for a touch that began
					// inside the mask.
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
					activate=0;
				}
				// The editor check and the four bounds checks nest without braces, and the else
				// binds to the last if. So scale resets to 1 only when the mouse is at or past the
				// right edge.
				if(Application.platform==RuntimePlatform.WindowsEditor)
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
		alpha=0.85f;
	}
	
	public virtual void FixedUpdate (){}
	
	public virtual void OnGUI () 
	{
		GUI.depth=-1200;
		// The texture is drawn at 0.85 alpha, and colour is then restored to opaque for the
		// labels.
		GUI.color=new Color(1,1,1,0.85f);
		GUIUtility.ScaleAroundPivot (new Vector2 (scale, scale),new Vector2 (x+width/2, y+height/2));
		GUI.DrawTexture(new Rect(x,y,width,height),button_image);
		
		GUIUtility.ScaleAroundPivot (new Vector2 (Screen.width/size, Screen.width/size), new Vector2 (Screen.width/2, y+height/2));
		
		GUI.color=new Color(1,1,1,1);
		// A value of 0 reads OFF. Otherwise the number is shown as a percent, for example "SOUND:
		// 30%".
		if(value==0)
		{
			GUI.Label(new Rect(x+3,y+3,width,height), "SOUND: "+"OFF",font2);
			GUI.Label(new Rect(x,y,width,height), "SOUND: "+"OFF",font);
		}
		else
		{
			GUI.Label(new Rect(x+3,y+3,width,height), "SOUND: "+value.ToString()+"%",font2);
			GUI.Label(new Rect(x,y,width,height), "SOUND: "+value.ToString()+"%",font);
		}
	}
	
	public virtual void press () 
	{
		// For example, 90 becomes 100 and plays at volume 1.0, while 100 becomes 110 and wraps to
		// 0 with no preview.
		value+=10;
		if(value>100)
		{
			value=0;
		}
		else
		{
			// The prefab needs an AudioSource. Its volume takes the 0–1 fraction, and the copy is
			// destroyed after two seconds.
			my_sound_change=Instantiate(sound_change,Vector3.zero,Quaternion.identity);
			(my_sound_change.GetComponent(typeof(AudioSource)) as AudioSource).volume=value/100;
			Destroy(my_sound_change,2);
		}
		
		// Saved on every press, including the wrap to 0.
		PlayerPrefs.SetFloat("sound_value",value);
	}
}
