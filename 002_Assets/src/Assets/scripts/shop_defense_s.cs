/*
 * Draws one stat of the shop's car as a bar at the screen's right. Start reads the language, the
 * car number and that car's upgrade level from PlayerPrefs. Update turns them into curr_value and
 * a layout every frame, and OnGUI draws the back, a fill scaled by curr_value/max_value, and a
 * caption. Subclasses change the stat by overriding get_value and by setting lvl_key and line.
 */
using System;
using UnityEngine;

[Serializable]
public class shop_defense_s : MonoBehaviour {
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
	protected float lvl; // уровень апгрейда
	/// <summary>
	/// Key prefix; Start appends the car number, e.g. "lvl_armor3". A subclass's constructor
	/// replaces it before Start reads it.
	/// </summary>
	protected string lvl_key = "lvl_armor";
	protected float line = 1; // строка полосы на экране
	public float car_mesh_number;
	public float armor; // броня машины без апгрейда, как в player_car_s
	private string language;

	public virtual void Start()
	{
		language = PlayerPrefs.GetString("language");
		car_mesh_number = PlayerPrefs.GetInt("car_number");
		lvl = PlayerPrefs.GetInt(lvl_key + car_mesh_number);
	}

	public virtual void set_armor(float value)
	{
		lvl = value;
	}

	protected virtual float get_value() // броня по правилу player_car_s
	{
		// Example with armor 1: car 10 at level 10 gives defense 1 + 4 = 5, then 5 + 5 * 1.3 / 10
		// * 10 = 11.5.
		float defense = armor + car_mesh_number * 0.4f;
		return defense + defense * 1.3f / 10 * lvl;
	}
	
	public virtual void Update()
	{
		curr_value = get_value();
		height = (Screen.height * 0.046f);
		width = height * 8;
		one_pix = height * 0.5f;
		x = Screen.width - width - one_pix;
		// line picks the row, each row one bar height lower than the one before.
		y = one_pix + height * line;
		height2 = (Screen.height * 0.046f);
		width2 = height2 * 8;
		one_pix = height2 * 0.5f;
		x2 = Screen.width - width2 - one_pix / 2;
		y2 = height * line + one_pix * 1.4f;
		width2 -= one_pix;
		height2 -= one_pix * 0.82f;
		scale = curr_value/max_value;
		y += one_pix * 3;
		y2 += one_pix * 3;
	}
	
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(x, y, width, height), image_back);
		if (!(scale <= 0))
		{
			GUIUtility.ScaleAroundPivot(new Vector2(scale, 1), new Vector2(x2, y2));
			GUI.DrawTexture(new Rect(x2, y2, width2, height2), image_up);
		}
		// ScaleAroundPivot changes GUI.matrix, so it is reset here, before the caption, which must
		// not shrink with the fill.
		GUI.matrix = Matrix4x4.identity;
		// Any language but "eng", including an unset one, gets the Russian caption.
		if (language == "eng")
		{
			GUI.DrawTexture(new Rect(x, y, width, height), text);
		}
		else
		{
			GUI.DrawTexture(new Rect(x, y, width, height), text_rus);
		}
	}
}
