/*
 * Draws a centred, screen-scaled button that closes the options overlay and resumes the game.
 * Update recomputes the layout every frame and tests touches, plus the mouse in the Windows
 * editor, against the button rectangle; a hit calls press. Input waits until five frames have
 * passed with no "tag_message" object present. press destroys every "tag_options" object and sets
 * the time scale back to 1. Outside "scene_base" it also tells scene objects to reload volume and
 * control settings, then applies a quality tier from the saved "resolution" preference to the
 * decor array, the car blur and the camera. OnGUI draws the texture and a shadowed caption.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_close_s : MonoBehaviour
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
    /// Button zoom factor, applied around the button centre in OnGUI: 1 when idle, 1.05 while the
    /// editor mouse hovers, 1.1 while pressed or touched.
    /// </summary>
    private float scale = 1f;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    /// <summary>
    /// Frame counter that stops at 5; input is only read once it reaches 5.
    /// </summary>
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    /// <summary>
    /// Set to 1 on a frame where the first touch has just begun, and cleared after the touch loop,
    /// so the hit test only runs on frames where a touch starts.
    /// </summary>
    private int activate;
    public GUIStyle font;
    public GUIStyle font2;
    /// <summary>
    /// Reference width for the caption scale: the caption is scaled by Screen.width / size.
    /// </summary>
    private float size;
    private float alpha;
    private int alpha_rel;
    private float lock_x;
    private float lock_y;
    private float lock_width;
    private float lock_height;
    /// <summary>
    /// Vertical slot index: each step moves the button down by one button height.
    /// </summary>
    public float line_number;
    /// <summary>
    /// Holds the "screen_mode" preference; OnGUI branches on whether it is 0.
    /// </summary>
    private float value;
    private GameObject[] all_buttons;
    private string text;
    private GameObject[] all_audio;
    private GameObject[] all_enemy;
    private GameObject[] all_barrels;
    /// <summary>
    /// Ten fixed width-by-height pairs, filled in Start.
    /// </summary>
    private Vector2[] scr_text = new Vector2[10];
    /// <summary>
    /// Quality tier from 0 to 4, derived in press from the "resolution" preference.
    /// </summary>
    private float curr_res;
    private string language;
    /// <summary>
    /// Decor objects toggled by the quality tiers; only the first decor_count entries are visited.
    /// </summary>
    private GameObject[] all_decor = new GameObject[15];
    private int decor_count;
    private decor_controller_s decor_controller_s;
    private GameObject decor_obj;

    public virtual void Start()
    {
        language = PlayerPrefs.GetString("language");
        // First layout at 0.076 of the screen height; Update replaces it with 0.1 each frame.
        // Screen.width / 2 is integer division, so an odd width drops half a pixel.
        height = Screen.height * 0.076f;
        width = height * 6f;
        x = Screen.width / 2 - width / 2;
        y = Screen.height * 0.265f + height * line_number;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if (mask_width != width)
        {
            float mask_width_offset = mask_width - width;
            mask_x -= mask_width_offset / 2f;
        }
        if (mask_height != height)
        {
            float mask_height_offset = mask_height - height;
            mask_y -= mask_height_offset / 2f;
        }
        size = 2000f;
        value = PlayerPrefs.GetFloat("screen_mode");
        // The caption depends on both language and scene: "scene_base" gets the apply wording, any
        // other scene gets the continue wording; any language other than "eng" gets the Russian
        // text.
        if (language == "eng")
        {
            if (Application.loadedLevelName == "scene_base")
            {
                text = "APPLY";
            }
            else
            {
                text = "CONTINUE";
            }
        }
        else
        {
            if (Application.loadedLevelName == "scene_base")
            {
                text = "ПРИМЕНИТЬ";
            }
            else
            {
                text = "ПРОДОЛЖИТЬ";
            }
        }
        scr_text[0] = new Vector2(800f, 600f);
        scr_text[1] = new Vector2(1024f, 768f);
        scr_text[2] = new Vector2(1152f, 864f);
        scr_text[3] = new Vector2(1280f, 720f);
        scr_text[4] = new Vector2(1280f, 768f);
        scr_text[5] = new Vector2(1280f, 800f);
        scr_text[6] = new Vector2(1360f, 768f);
        scr_text[7] = new Vector2(1366f, 768f);
        scr_text[8] = new Vector2(1600f, 900f);
        scr_text[9] = new Vector2(1900f, 1200f);
    }

    public virtual void Update()
    {
        // While any "tag_message" object exists, layout, frame counting and touch and mouse input
        // are all skipped.
        if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
        {
            // Layout is rebuilt every frame so it follows resolution changes. On 1280x720: height
            // 72, width 432, x = 640 - 216 = 424, y = 190.8 + 72 * line_number.
            height = Screen.height * 0.1f;
            width = height * 6f;
            x = Screen.width / 2 - width / 2;
            y = Screen.height * 0.265f + height * line_number;
            // Lock rectangle, a fifth of the button width, placed 1.5 lock widths in from the
            // right edge. With width 432: lock_width 86.4, lock_x = 424 + 432 - 129.6 = 726.4.
            lock_width = width / 5f;
            lock_height = height;
            lock_y = y;
            lock_x = x + width - lock_width * 1.5f;
            mask_width = width;
            mask_height = height;
            mask_x = x;
            mask_y = y;
            if (time < 5)
            {
                time++;
            }
            if (time == 5)
            {
                mouse_x = Input.mousePosition.x;
                mouse_y = Screen.height - Input.mousePosition.y;
                // With no touches the zoom resets to 1, so a released touch does not leave the
                // button enlarged.
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        activate = 1;
                    }
                }
                else
                {
                    scale = 1f;
                }
                if (activate == 1)
                {
                    // Every touch is tested, but only a touch inside the rectangle whose phase is
                    // Began fires press. A held touch only sets the zoom to 1.1.
                    for (i = 0; i < Input.touchCount; i++)
                    {
                        touch_x = Input.GetTouch(i).position.x;
                        // Touch y is measured from the bottom of the screen, while GUI rectangles
                        // are measured from the top, so y is flipped before the test. The strict
                        // comparisons exclude the edges.
                        touch_y = Screen.height - Input.GetTouch(i).position.y;
                        if (((((touch_x > mask_x) && touch_x < (mask_x + mask_width)) && touch_y > mask_y) && touch_y < (mask_y + mask_height)))
                        {
                            scale = 1.1f;
                            print("pressed");
                            if (Input.GetTouch(i).phase == TouchPhase.Began)
                            {
                                press();
                            }
                        }
                    }
                    activate = 0;
                }
                // The mouse path runs only in the Windows editor; builds rely on touch alone.
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    if ((((((Screen.height - Input.mousePosition.y) > y) && (Screen.height - Input.mousePosition.y) < (y + height)) && Input.mousePosition.x > x) && Input.mousePosition.x < (x + width)))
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
                    }
                    else
                    {
                        scale = 1f;
                    }
                }
            }
        }
        alpha = 0.85f;
        // The P key fires press even while a "tag_message" object blocks the other input.
        if (Input.GetKeyDown(KeyCode.P))
        {
            press();
        }
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void OnGUI()
    {
        // A negative depth draws this GUI above controls with a higher depth.
        GUI.depth = -1200;
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2((x + (width / 2f)), (y + (height / 2f))));
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
        // ScaleAroundPivot multiplies into the current GUI matrix, so the caption carries the
        // button zoom times Screen.width / 2000, pivoted on the screen centre line. On a
        // 1000-pixel-wide screen the caption is drawn at 0.5 × scale.
        GUIUtility.ScaleAroundPivot(new Vector2((Screen.width / size), (Screen.width / size)), new Vector2((Screen.width / 2), (y + (height / 2f))));
        GUI.color = new Color(1f, 1f, 1f, 1f);
        if (value == 0f)
        {
            // The font2 label is drawn 3 pixels down and right first, so the font label on top of
            // it looks shadowed.
            GUI.Label(new Rect((x + 3), (y + 3), width, height), ("" + text), font2);
            GUI.Label(new Rect(x, y, width, height), ("" + text), font);
        }
        else
        {
            GUI.Label(new Rect((x + 3), (y + 3), width, height), ("" + text), font2);
            GUI.Label(new Rect(x, y, width, height), ("" + text), font);
        }
    }

    public virtual void press()
    {
        // Removes the whole options overlay, including this button if it carries the same tag.
        all_buttons = GameObject.FindGameObjectsWithTag("tag_options");
        for (i = 0; i < all_buttons.Length; i++)
        {
            UnityEngine.Object.Destroy(all_buttons[i]);
        }
        // Resumes the game clock.
        Time.timeScale = 1f;
        if (Application.loadedLevelName != "scene_base")
        {
            // GameObject.Find only returns active objects. Each named object must exist and be
            // active here, or SendMessage is called on null.
            GameObject.Find("player_car").SendMessage("refresh_volume");
            GameObject.Find("player_car").SendMessage("refresh_control");
            GameObject.Find("gui").SendMessage("refresh_volume");
            GameObject.Find("music_controller").SendMessage("change_volume");
            all_barrels = GameObject.FindGameObjectsWithTag("tag_barrel");
            for (i = 0; i < all_barrels.Length; i++)
            {
                all_barrels[i].SendMessage("change_volume");
            }
            all_audio = GameObject.FindGameObjectsWithTag("tag_sound");
            for (i = 0; i < all_audio.Length; i++)
            {
                PlayerPrefs.GetFloat("sound_value");
                all_audio[i].SendMessage("refresh_volume");
            }
            all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
            for (i = 0; i < all_enemy.Length; i++)
            {
                all_enemy[i].SendMessage("refresh_volume");
            }
            // The 0-1 preference is mapped to a tier by Ceil(value * 4). For example 0.6 gives
            // 2.4, ceiled to 3; exactly 0 gives 0 and 0.1 gives 1.
            curr_res = PlayerPrefs.GetFloat("resolution");
            curr_res = Mathf.Ceil(curr_res * 4f);
            if (curr_res == 4)
            {
                set_max();
            }
            // Tier 3 enables everything through set_max, then disables the first half of the decor
            // (decor_count / 2, rounded down), keeping any object named "gates".
            if (curr_res == 3)
            {
                set_max();
                for (i = 0; i < decor_count / 2; i++)
                {
                    if (all_decor[i].name != "gates")
                    {
                        all_decor[i].SetActive(false);
                    }
                }
            }
            // Tier 2 is the same as tier 3, but also turns car blur and the camera effect back off
            // after set_max turned them on.
            if (curr_res == 2)
            {
                set_max();
                for (i = 0; i < decor_count / 2; i++)
                {
                    if (all_decor[i].name != "gates")
                    {
                        all_decor[i].SetActive(false);
                    }
                }
                GameObject.Find("player_car").SendMessage("set_blur", 0);
                GameObject.Find("real_camera").SendMessage("set_active", 0);
            }
            // Tier 1 disables all decor except "gates", and disables blur and the camera effect.
            if (curr_res == 1)
            {
                set_max();
                for (i = 0; i < decor_count; i++)
                {
                    if (all_decor[i].name != "gates")
                    {
                        all_decor[i].SetActive(false);
                    }
                }
                GameObject.Find("player_car").SendMessage("set_blur", 0);
                GameObject.Find("real_camera").SendMessage("set_active", 0);
            }
            // Tier 0 does not call set_max and disables every decor object, "gates" included.
            if (curr_res == 0)
            {
                for (i = 0; i < decor_count; i++)
                {
                    all_decor[i].SetActive(false);
                }
                GameObject.Find("player_car").SendMessage("set_blur", 0);
                GameObject.Find("real_camera").SendMessage("set_active", 0);
            }
        }
        // Hides the "BlackScreen" object if it is active.
        if (GameObject.Find("BlackScreen") != null)
        {
            GameObject.Find("BlackScreen").SetActive(false);
        }
    }

    /// <summary>
    /// Enables the first decor_count decor objects and turns car blur and the camera effect on;
    /// every tier from 1 to 4 builds on this state.
    /// </summary>
    public virtual void set_max()
    {
        for (i = 0; i < decor_count; i++)
        {
            all_decor[i].SetActive(true);
        }
        GameObject.Find("player_car").SendMessage("set_blur", 1);
        GameObject.Find("real_camera").SendMessage("set_active", 1);
    }

    public virtual void Main()
    {
    }
}
