/*
 * A draggable sound-volume slider storing its 0–1 value under "sound_value". It follows the same
 * layout and drag logic as the other sliders. It also seeds a default on first run and, while
 * dragging, plays a preview sound at the current volume every tenth frame.
 */
using UnityEngine;

[System.Serializable]
public class sound_slider_s : MonoBehaviour
{
	
	public Texture2D slide_back_horizontal;
	public Texture2D slide_back_vertical;
	public Texture2D slide_button;
	public bool vertical=true;
	public float x_koeff;
	public float y_koeff;
	public float width_koeff;
	public float height_koeff;
	
	private float x;
	private float y;
	private float width;
	private float height;
	private float button_x;
	private float button_y;
	private float button_width;
	private float button_height;
	public float value;
	private int me_enabled;
	
	private float mouse_x;
	private float mouse_y;
	private float min_x;
	private float max_x;
	private float min_y;
	private float max_y;

	public GUIStyle font;
	private float font_size;
	public GameObject sound_change;
	private GameObject my_sound_change;
	private int rel;
	private int step;
	private string language;
	
	public virtual void Start () 
	{
		// GetInt returns 0 when the key is missing, so on first run the volume is set to full (1)
		// and the flag stops it being reset later.
		if(PlayerPrefs.GetInt("sound_init")==0)
		{
			PlayerPrefs.SetFloat("sound_value",1);
			PlayerPrefs.SetInt("sound_init",1);
		}
		value=PlayerPrefs.GetFloat("sound_value");
		font_size=1000;
		language=PlayerPrefs.GetString("language");
	}
	
	public virtual void Update () 
	{
		if(step<10)step++;
		// Saved as a 0–1 fraction, while button_sound_s writes this key on a 0–100 scale.
		PlayerPrefs.SetFloat("sound_value",value);
		x=Screen.width*x_koeff;
		y=Screen.height*y_koeff;
		if(!vertical)
		{
			width=Screen.width*width_koeff;
			height=Screen.height*height_koeff;
			button_y=y;
			button_width=width*0.13f;
			button_height=button_width;
			min_x=x;
			max_x=x+width;
			button_x=min_x+(max_x-button_width-min_x)*value;
		}
		else
		{
			
			width=Screen.width*height_koeff;
			height=Screen.height*width_koeff;
			button_x=x;
			button_height=height*0.13f;
			button_width=button_height;
			min_y=y;
			max_y=y+height;
			min_x=x;
			max_x=x+width;
			
			button_y=min_y+(max_y-button_height-min_y)*value;
			
			
		}
		if(Input.mousePosition.x>min_x)
		if(Input.mousePosition.x<max_x)
		if(Screen.height-Input.mousePosition.y>y)
		if(Screen.height-Input.mousePosition.y<y+height)
		if(Input.GetMouseButtonDown(0)) me_enabled=1;
		if(me_enabled==1)
		{
			rel++;
			// rel counts only dragging frames and is not reset at mouse-up, so the first preview
			// of a new drag can come sooner than ten frames.
			if(rel==10)
			{
				rel=0;
				my_sound_change=Instantiate(sound_change,Vector3.zero,Quaternion.identity);
				(my_sound_change.GetComponent(typeof(AudioSource)) as AudioSource).volume=value;
				Destroy(my_sound_change,2);
			}
			if(!vertical)
			{
				
				mouse_x=Input.mousePosition.x-button_width/2;
				if(mouse_x<min_x) mouse_x=min_x;
				if(mouse_x>max_x-button_width) mouse_x=max_x-button_width;
				button_x=mouse_x;
			}
			else
			{
				// The pointer's y is flipped into GUI coordinates, which start at the top, then
				// centred and clamped to the track.
				mouse_y=Screen.height-Input.mousePosition.y-button_height/2;
				if(mouse_y<min_y) mouse_y=min_y;
				if(mouse_y>max_y-button_height) mouse_y=max_y-button_height;
				
				button_y=mouse_y;
			}
		}
		if(Input.GetMouseButtonUp(0)) me_enabled=0;
		string s=null;
		if(!vertical)s=((button_x-min_x)/(max_x-button_width-min_x)).ToString("#.##");
		else s=((button_y-min_y)/(max_y-button_height-min_y)).ToString("#.##");
		// Zero formats as an empty string under "#.##", so "0" keeps float.Parse from failing.
		if(s==string.Empty) s="0";
		value=float.Parse(s);
		
		
	}
	
	public virtual void OnGUI () 
	{
		GUI.depth=-1100;
		
		if(!vertical)		
			GUI.DrawTexture(new Rect(x,y,width,height),slide_back_horizontal);
		else
			GUI.DrawTexture(new Rect(x,y,width,height),slide_back_vertical);
		GUI.DrawTexture(new Rect(button_x,button_y,button_width,button_height),slide_button);
		GUIUtility.ScaleAroundPivot (new Vector2 (Screen.height/font_size, Screen.height/font_size),new Vector2 (x+width/2, y-height/2));
		// The heading appears after three frames. Any language other than "eng" gets the
		// non-English text.
		if(step>3)
		if(language=="eng")
			GUI.Label(new Rect(x,y-height,width,height), "SOUND VOLUME:",font);
		else 
			GUI.Label(new Rect(x,y-height,width,height), "ГРОМКОСТЬ ЗВУКА:",font);
	}
}
