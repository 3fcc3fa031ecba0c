/*
 * Shows the player's saved totals from PlayerPrefs as a statistics screen in English or Russian,
 * and loads scene_missions on Enter or a mouse press. Start reads the counters and the language
 * once. FixedUpdate counts steps, derives the GUI scale from screen height and checks input. OnGUI
 * draws the text twice to give it a shadow, formatting money through convert_to_money.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class staistic_s : MonoBehaviour
{
	private int i;
	public GUIStyle font;
	public GUIStyle font2;
	private int gc_death;
	private int gc_enemy_death;
	private int gc_money;
	private int gc_lose;
	private int gc_win;
	private float font_size;
    private string language;
    /// <summary>
    /// Counts FixedUpdate calls since the scene started; input is ignored until it passes 100, so
    /// leaving needs at least 101 fixed steps.
    /// </summary>
    private int rel;

	public virtual void Start ()
	{
		gc_death = PlayerPrefs.GetInt("gc_death");
		gc_enemy_death = PlayerPrefs.GetInt("gc_enemy_death");
		gc_money = PlayerPrefs.GetInt("gc_money");
		gc_lose = PlayerPrefs.GetInt("gc_lose");
		gc_win = PlayerPrefs.GetInt("gc_win");
        language = PlayerPrefs.GetString("language");
    }
	
	public virtual void FixedUpdate ()
	{
        rel += 1;
        // The scale is 0.1% of screen height, so 720 pixels gives 0.72; OnGUI applies it.
        font_size = Screen.height*0.001F;
        if (rel > 100) if (Input.GetKey("return") || Input.GetMouseButton(0))
        {
            Application.LoadLevel("scene_missions");
        }
	}
	
	public virtual void OnGUI ()
	{
		GUI.depth = -100;
		// Scales all later GUI drawing around the middle of the left edge, so the full-screen
		// label rects shrink or grow with font_size.
		GUIUtility.ScaleAroundPivot(new Vector2(font_size, font_size), new Vector2(0, Screen.height / 2));
        if (language == "eng")
        {
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "YOUR STATISTICS:\nYour car was destroyed: " + gc_death.ToString() + "\nEnemy car was destroyed: " + gc_enemy_death.ToString() + "\nMoney earned: " + convert_to_money(gc_money).ToString() + "\nLose in a race: " + gc_lose.ToString() + "\nWon in a race: " + gc_win.ToString() + "\n\n Tap To Continue", font2);
            // The same text in font, moved 3 pixels up and left and drawn after the font2 copy, so
            // it lies on top of it.
            GUI.Label(new Rect(-3, -3, Screen.width, Screen.height), "YOUR STATISTICS:\nYour car was destroyed: " + gc_death.ToString() + "\nEnemy car was destroyed: " + gc_enemy_death.ToString() + "\nMoney earned: " + convert_to_money(gc_money).ToString() + "\nLose in a race: " + gc_lose.ToString() + "\nWon in a race: " + gc_win.ToString() + "\n\n Tap To Continue", font);
        }
        else
        {
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "ВАША СТАТИСТИКА:\nВаша тачка была взорвана раз: " + gc_death.ToString() + "\nВрагов взорвано: " + gc_enemy_death.ToString() + "\nВсего денег заработано: " + convert_to_money(gc_money).ToString() + "\nПоражений в гонках: " + gc_lose.ToString() + "\nПобед в гонках: " + gc_win.ToString() + "\n\n нажмите, чтобы выйти в меню", font2);
            GUI.Label(new Rect(-3, -3, Screen.width, Screen.height), "ВАША СТАТИСТИКА:\nВаша тачка была взорвана раз: " + gc_death.ToString() + "\nВрагов взорвано: " + gc_enemy_death.ToString() + "\nВсего денег заработано: " + convert_to_money(gc_money).ToString() + "\nПоражений в гонках: " + gc_lose.ToString() + "\nПобед в гонках: " + gc_win.ToString() + "\n\n нажмите, чтобы выйти в меню", font);
        }
    }
	
	/// <summary>
	/// Builds the digits in reverse with a comma after every third one unless it is the last digit,
	/// then reverses them back and adds "$". For example, 1234567 becomes "765,432,1", which
	/// returns as "$1,234,567", while 123456 gives "$123,456" with no leading comma.
	/// </summary>
	public virtual string convert_to_money ( int value  )
	{
		string s = value.ToString();
		string result_com = string.Empty;
		string result = string.Empty;
		int digits_in_group = 0;
		// Both loops use the field i as their counter.
		for ( i = 0; i < s.Length; i++ )
		{
			result_com += s.Substring(s.Length - 1 - i, 1);
			digits_in_group += 1;
			if ( digits_in_group == 3 )
			{
				digits_in_group = 0;
				if ( s.Length > 3 && s.Length - 1 != i )
				{
					result_com += ",";
				}
			}
		}
		for ( i = 0; i < result_com.Length; i++ )
		{
			result += result_com.Substring(result_com.Length - 1 - i, 1);
		}
		result = "$" + result;
		return result;
	}
	
	public virtual void Main ()
	{
	}
	
}
