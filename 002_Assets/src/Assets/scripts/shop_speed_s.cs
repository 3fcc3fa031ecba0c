/*
 * Draws the speed bar in the shop. Start reads the language, the chosen car index and that car's
 * saved engine level, and the set_engine message can replace the level. Each Update takes a
 * per-car base speed, raises it by level and lays out the bar at the top of the stat column, with
 * the fill width given by curr_value / max_value. OnGUI draws the background, the scaled fill and
 * the language-specific label.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shop_speed_s : MonoBehaviour {
	public Texture2D image_back;
	public Texture2D image_up;
	public Texture2D text;
	public Texture2D text_rus;
	private float width;
	private float height;
	private float x;
	private float y;
	private float width2;
	private float height2;
	private float x2;
	private float y2;
	private float one_pix;
	public float max_value;
	public float curr_value;
	private float scale;
	private float lvl_engine;
	public float car_mesh_number;
	private float speed;
	private string language;

	public virtual void Start()
	{
		language = PlayerPrefs.GetString("language");
		car_mesh_number = PlayerPrefs.GetInt("car_number");
		// The key joins the float car index, e.g. car 4 reads "lvl_engine4".
		lvl_engine = PlayerPrefs.GetInt("lvl_engine" + car_mesh_number);
	}

	public virtual void set_engine(float value)
	{
		lvl_engine = value;
	}
	
	public virtual void Update()
	{
		// Unlike hydraulics, speed has no default, so an index outside 0–10 keeps the previous
		// value, which starts at 0.
		var mesh_number = car_mesh_number;
		if (mesh_number == 0)
		{
			speed = 0.05f;
		}
		else
		{
			if (mesh_number == 1)
			{
				speed = 0.05f;
			}
			else
			{
				if (mesh_number == 2)
				{
					speed = 0.15f;
				}
				else
				{
					if (mesh_number == 3)
					{
						speed = 0.2f;
					}
					else
					{
						if (mesh_number == 4)
						{
							speed = 0.25f;
						}
						else
						{
							if (mesh_number == 5)
							{
								speed = 0.3f;
							}
							else
							{
								if (mesh_number == 6)
								{
									speed = 0.4f;
								}
								else
								{
									if (mesh_number == 7)
									{
										speed = 0.1f;
									}
									else
									{
										if (mesh_number == 8)
										{
											speed = 0.15f;
										}
										else
										{
											if (mesh_number == 9)
											{
												speed = 0.3f;
											}
											else
											{
												if (mesh_number == 10)
												{
													speed = 0.4f;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Each engine level adds 1.5%; e.g. car 4 at level 4 gives 0.25 + 0.25 * 0.015 * 4 =
		// 0.265.
		speed += speed * 0.15f / 10 * lvl_engine;
		curr_value = speed;
		height = (Screen.height * 0.046f);
		width = height * 8;
		one_pix = height * 0.5f;
		x = Screen.width - width - one_pix;
		// The top row: on a 1080-pixel screen the bar ends at y 24.84 + 74.52 = 99.36 after the
		// later shift.
		y = one_pix;
		height2 = (Screen.height * 0.046f);
		width2 = height2 * 8;
		one_pix = height2 * 0.5f;
		x2 = Screen.width - width2 - one_pix / 2;
		y2 = one_pix * 1.4f;
		width2 -= one_pix;
		height2 -= one_pix * 0.82f;
		if (curr_value == 0)
		{
			// A zero value still shows a thin fill.
			curr_value =  0.01f;
		}
		scale = curr_value/max_value;
		y += one_pix * 3;
		y2 += one_pix * 3;
	}
	
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(x, y, width, height), image_back);
		if (!(scale <= 0))
		{
			// The fill grows rightward from its left edge, overflowing the background when
			// curr_value exceeds max_value.
			GUIUtility.ScaleAroundPivot(new Vector2(scale, 1), new Vector2(x2, y2));
			GUI.DrawTexture(new Rect(x2, y2, width2, height2), image_up);
		}
		// Resetting the matrix keeps the label unscaled.
		GUI.matrix = Matrix4x4.identity;
		if (language == "eng")
		{
			GUI.DrawTexture(new Rect(x, y, width, height), text);
		}
		else
		{
			GUI.DrawTexture(new Rect(x, y, width, height), text_rus);
		}
	}
	public virtual void Main()
	{
	}
}
