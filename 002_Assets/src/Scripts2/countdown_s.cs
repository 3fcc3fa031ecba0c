/*
 * Shows one countdown step as a spinning ring with a number or word that zooms in, holds, then
 * stretches and fades before destroying its object. set_number picks the texture and plays the
 * matching sound; gui_s calls it right after instantiating, before the first FixedUpdate. The
 * final step (number4 or number5) runs the same easing with halved divisors and a shorter hold.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class countdown_s : MonoBehaviour
{
    public Texture2D round;
    public Texture2D number1;
    public Texture2D number2;
    public Texture2D number3;
    public Texture2D number4;
    public Texture2D number5;
    private Texture2D curr_image;
    private float round_x;
    private float round_y;
    private float round_width;
    private float round_height;
    private float round_scale = 3;
    private float number_scale = 0.1f;
    private float alpha = 0.5f;
    private float alpha2;
    private int rel;
    private float angle;
    private float angle_step = 155;
    private float last_scale;
    public GameObject[] sounds;
    private float sound_value;
    private GameObject curr_sound;

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        // The ring is a square 0.9 of the screen height, centered, and recomputed each tick so it
        // follows resolution changes.
        round_width = Screen.height * 0.9f;
        round_height = round_width;
        round_x = Screen.width / 2 - round_width / 2;
        round_y = Screen.height / 2 - round_height / 2;
        rel++;
        if ((curr_image != number4) && (curr_image != number5))
        {
            if (rel < 100)
            {
                // Each value moves a fixed fraction toward its target: round_scale 3, 2.8, 2.62
                // toward 1; angle_step 155, 139.5, 125.55, never below 0.3, so the spin slows to a
                // crawl.
                round_scale += (1 - round_scale) / 10;
                alpha += (0.85f - alpha) / 15;
                angle_step -= angle_step / 10;
                if (!(angle_step >= 0.3f))
                    angle_step = 0.3f;
                angle += angle_step;
                number_scale += (0.25f - number_scale) / 15;
                alpha2 += (1 - alpha2) / 10;
            }
            // At rel exactly 100 neither branch runs. The fade subtracts 0.07 per tick and the
            // object is removed once both alphas are below 0.
            if (rel > 100)
            {
                last_scale += 0.1f;
                alpha -= 0.07f;
                alpha2 -= 0.07f;
                if ((!(alpha >= 0)) && (!(alpha2 >= 0)))
                    Destroy(gameObject);
            }
        }
        else
        {
            if (rel < 30)
            {
                round_scale += (1 - round_scale) / 5;
                alpha += (0.85f - alpha) / 7;
                angle_step -= angle_step / 5;
                if (!(angle_step >= 0.3f))
                    angle_step = 0.3f;
                angle += angle_step;
                number_scale += (0.25f - number_scale) / 7;
                alpha2 += (1 - alpha2) / 5;
            }
            // Ticks 30 to 40 hold the final frame before it fades at 0.14 per tick.
            if (rel > 40)
            {
                last_scale += 0.1f;
                alpha -= 0.14f;
                alpha2 -= 0.14f;
                if ((!(alpha >= 0)) && (!(alpha2 >= 0)))
                    Destroy(gameObject);
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.depth = -500;
        GUI.color = new Color(1, 1, 1, alpha);
        // Rotation then scale about the screen center; last_scale widens only the x axis as it
        // fades.
        GUIUtility.RotateAroundPivot(angle, new Vector2(Screen.width / 2, Screen.height / 2));
        GUIUtility.ScaleAroundPivot(new Vector2(round_scale + last_scale, round_scale), new Vector2(Screen.width / 2, Screen.height / 2));
        GUI.DrawTexture(new Rect(round_x, round_y, round_width, round_height), round);
        // Reset so the number is not rotated with the ring.
        GUI.matrix = Matrix4x4.identity;
        GUI.color = new Color(1, 1, 1, alpha2);
        // The word texture is scaled 2.3 wide and 1.2 tall relative to number_scale, the digits 1
        // wide and 1.4 tall.
        if ((curr_image == number4) || (curr_image == number5))
            GUIUtility.ScaleAroundPivot(new Vector2(number_scale * 2.3f + last_scale, number_scale * 1.2f), new Vector2(Screen.width / 2, Screen.height / 2));
        else
            GUIUtility.ScaleAroundPivot(new Vector2(number_scale + last_scale, number_scale * 1.4f), new Vector2(Screen.width / 2, Screen.height / 2));
        GUI.DrawTexture(new Rect(round_x, round_y, round_width, round_height), curr_image);
        GUI.matrix = Matrix4x4.identity;
    }

    public virtual void set_number(int value)
    {
        // The stored value is divided by 100 to give the AudioSource volume.
        sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
        if (value == 1)
            curr_image = number1;
        if (value == 2)
            curr_image = number2;
        if (value == 3)
            curr_image = number3;
        if (value == 4)
            if (PlayerPrefs.GetString("language") == "eng")
                curr_image = number4;
            else
                curr_image = number5;
        // value must be 1 to 4 since it indexes sounds at value - 1; the spawned sound object is
        // removed after 3 seconds.
        curr_sound = Instantiate(sounds[value - 1], transform.position, Quaternion.identity);
        ((AudioSource)curr_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
        Destroy(curr_sound, 3);
    }

    public virtual void Main()
    {
    }
}
