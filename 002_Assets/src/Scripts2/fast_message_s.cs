/*
 * Shows a text banner that slides in from the left, holds and slides back out, with a sound when
 * set_fast_text is called at least 10 ticks after the last sound. rel drives the whole cycle:
 * below 400 the banner animates and draws, at 400 it stops.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class fast_message_s : MonoBehaviour
{
    public Texture2D image;
    private float x;
    private float y;
    private float width;
    private float height;
    private int rel;
    public GUIStyle font;
    private string text;
    private float font_size;
    public GameObject sound_fast_message;
    private GameObject my_sound_fast_message;
    private float sound_value;
    private int message_rel;
    private player_car_s car_s;

    public virtual void Start()
    {
        height = Screen.height * 0.07f;
        width = height * 5;
        y = Screen.height * 0.5f;
        x = -width;
        text = "Attack Bonus!";
        // Starting above 400 keeps the banner hidden until set_fast_text sets rel to 0.
        rel = 410;
        font_size = Screen.height * 0.001f;
        sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
        car_s = (player_car_s)GameObject.Find("player_car").GetComponent("player_car_s");
    }

    public virtual void FixedUpdate()
    {
        if (message_rel < 10)
            message_rel++;
        if (rel < 400)
            rel++;
        if (rel < 400)
        {
            height = Screen.height * 0.07f;
            width = height * 5;
            y = Screen.height * 0.5f;
            if (car_s.control_type == 1)
                y = 0;
            // Slides in for ticks 0 to 99 by closing a tenth of the gap to x 0 each tick, holds,
            // then after tick 300 closes a tenth of the gap to -width.
            if (rel < 100)
                x -= x / 10;
            if (rel > 300)
                x -= (x - -width) / 10;
            // Used as the label scale, so a 1000-pixel-high screen draws the font at scale 1.
            font_size = Screen.height * 0.001f;
        }
    }

    public virtual void OnGUI()
    {
        if (rel < 400)
        {
            GUI.depth = -1000;
            GUI.DrawTexture(new Rect(x, y, width, height), image);
            GUIUtility.ScaleAroundPivot(new Vector2(font_size, font_size), new Vector2(x + width / 2, y + height / 2));
            GUI.Label(new Rect(x, y, width, height), text, font);
        }
    }

    public virtual void set_fast_text(string value)
    {
        // message_rel throttles only the sound; a new text always restarts the cycle.
        if (message_rel == 10)
        {
            message_rel = 0;
            my_sound_fast_message = Instantiate(sound_fast_message, transform.position, Quaternion.identity);
            ((AudioSource)my_sound_fast_message.GetComponent(typeof(AudioSource))).volume = sound_value;
        }
        Destroy(my_sound_fast_message, 1);
        text = value;
        rel = 0;
    }

    public virtual void refresh_volume()
    {
        sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
    }

    public virtual void Main()
    {
    }
}
