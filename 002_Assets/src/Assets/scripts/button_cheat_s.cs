/*
 * Draws a square texture button in the bottom-right corner that grows slightly when hovered or
 * touched and, when pressed, sends "set_cheat" to the object named "button_play". Update
 * recomputes the button rectangle every frame and reads touch and editor mouse input into the
 * shared scale field. OnGUI then draws with that rectangle and scale. Input is ignored while any
 * object tagged tag_options or tag_message exists, and for the first five frames after that.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_cheat_s : MonoBehaviour {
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
	//для компа
	private float mouse_x;
	private float mouse_y;
	private int activate;

	public button_cheat_s()
	{
		scale = 1;
	}
	public virtual void Start()
	{
		width = Screen.width * 0.2640002f;
		height = Screen.height * 0.07799998f;
		x = Screen.width * -0.022f;
		y = Screen.height * 0.2940002f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float clip_widht = mask_width - width;
			mask_x -= (clip_widht / 2);
		}
		if (mask_height != height)
		{
			float clip_hei = mask_height - height;
			mask_y -= (clip_hei / 2);
		}
	}
	
	public virtual void Update()
	{
		// The button is a square whose side is 40% of the screen height, flush with the
		// bottom-right corner in GUI coordinates (y grows downward); e.g. 1920x1080 gives 432x432
		// at (1488, 648).
		height = Screen.height * 0.4f;
		width = height;
		x = Screen.width - width;
		y = Screen.height - height;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (GameObject.FindGameObjectsWithTag("tag_options").Length == 0 && GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
		{
			// Counts up to 5 and then stays there, so input is read only from the fifth unblocked
			// frame onward.
			if (time < 5)
			{
				time++;
			}
			if (time == 5)
			{
				mouse_x = Input.mousePosition.x;
				mouse_y = (Screen.height - Input.mousePosition.y);
				// activate is set only on a frame where the first touch begins; with no touches at
				// all the highlight is dropped.
				if (Input.touchCount > 0)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						activate = 1;
					}
				}
				else
				{
					scale = 1;
				}
				if (activate == 1)
				{
					for (i = 0; i < Input.touchCount; i++)
					{
						touch_x = Input.GetTouch(i).position.x;
						// Touch y is flipped because Input positions count up from the bottom,
						// while the GUI rectangle counts down from the top; the strict comparisons
						// leave the edges outside the button.
						touch_y = (Screen.height - Input.GetTouch(i).position.y);
						if (!(touch_x <= mask_x) && !(touch_x >= mask_x + mask_width) && !(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height))
						{
							scale = 1.1f;
							print("pressed");
							// Only a touch in its Began phase presses, so a finger held on the
							// button fires once.
							if (Input.GetTouch(i).phase == TouchPhase.Began)
							{
								press();
							}
						}
					}
					// Cleared after one pass, so touches are tested only on frames where touch 0
					// began.
					activate = 0;
				}
				// Mouse handling runs only in the Windows editor: hover gives 1.05, holding the
				// button gives 1.1, and a press fires on button-down; the return keeps the reset
				// below from undoing the highlight.
				if (Application.platform == RuntimePlatform.WindowsEditor)
				{
					if (!(Screen.height - Input.mousePosition.y <= y))
					{
						if (!(Screen.height - Input.mousePosition.y >= y + height))
						{
							if (!(Input.mousePosition.x <= x))
							{
								if (!(Input.mousePosition.x >= x + width))
								{
									scale = 1.05f;
									if (Input.GetMouseButton(0))
									{
										scale = 1.1f;
									}
									if (Input.GetMouseButtonDown(0))
									{
										press();
									}
									return;
								}
							}
						}
					}
					scale = 1;
				}
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	public virtual void OnGUI()
	{
		// A negative depth draws this button above GUI elements with a higher depth, and the
		// scaling pivots on the button centre so it grows in place.
		GUI.depth = -500;
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}
	
	public virtual void press()
	{
		// Requires an active object named button_play in the scene.
		GameObject.Find("button_play").SendMessage("set_cheat");
	}
	public virtual void Main()
	{
	}
}
