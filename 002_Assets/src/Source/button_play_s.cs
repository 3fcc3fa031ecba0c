/*
 * Implements the menu's play button, which loads the scene_missions scene when touched or clicked,
 * plus developer actions that rewrite saved progress. Input is read only while no object tagged
 * tag_options or tag_message exists, and from the fifth such frame on. Touches use the mask
 * rectangle, and mouse clicks, in the Windows editor only, use the x, y, width, height rectangle.
 * Under the same gate, set_cheat or F11 with S and D grants money and opens levels, and holding S
 * and W erases all saved preferences. Each action reports through a spawned message prefab.
 */
using System;
using UnityEngine;
[System.Serializable]
public class button_play_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D button_image;
    [UnityEngine.HideInInspector]
    public float touch_x = 0;
    [UnityEngine.HideInInspector]
    public float touch_y = 0;
    [UnityEngine.HideInInspector]
    public float width = 0;
    [UnityEngine.HideInInspector]
    public float height = 0;
    [UnityEngine.HideInInspector]
    public float mask_width = 0;
    [UnityEngine.HideInInspector]
    public float mask_height = 0;
    [UnityEngine.HideInInspector]
    public float x = 0;
    [UnityEngine.HideInInspector]
    public float y = 0;
    [UnityEngine.HideInInspector]
    public float mask_x = 0;
    [UnityEngine.HideInInspector]
    public float mask_y = 0;
    private float scale;
    private float test_x = 0;
    private float test_y = 0;
    private float test_width = 0;
    private float test_height = 0;
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    private int activate = 0;
    public UnityEngine.GUIStyle font;
    public UnityEngine.GUIStyle font2;
    private float size;
    private float alpha;
    private int alpha_rel;
    private float lock_x;
    private float lock_y;
    private float lock_width;
    private float lock_height;
    public int line_number;
    /// <summary>
    /// Prefab spawned to report cheat and reset results; the latest spawn is kept in my_message.
    /// </summary>
    public UnityEngine.GameObject message;
    private string m_result;
    private UnityEngine.GameObject my_message;
    private int login;
    private int load;
    private string language;
    private int one_load;
    /// <summary>
    /// Set by set_cheat and consumed by the next Update that passes the gate.
    /// </summary>
    private int android_cheat;
    public button_play_s() : base()
    {
        scale = 1;
    }
    public virtual new void Start()
    {
    }
    public virtual new void Update()
    {
        if (one_load == 0)
        {
            one_load = 1;
            language = UnityEngine.PlayerPrefs.GetString("language");
        }
        // Input gate shared with the other menu buttons: no tag_options and no tag_message object.
        if (UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_options")) == 0 && UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_message")) == 0)
        {
            // Same lock slice as the other buttons: one fifth of the width, ending half a slice
            // before the right edge.
            lock_width = width / 5;
            lock_height = height;
            lock_y = y;
            lock_x = x + width - lock_width * 1.5f;
            // The counter stops at 5, so input starts on the fifth frame that passes the gate.
            if (time < 5)
            {
                ++time;
            }
            if (time == 5)
            {
                this.mouse_x = UnityEngine.Input.mousePosition.x;
                this.mouse_y = (UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y);
                if (UnityEngine.Input.touchCount > 0)
                {

                    if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
                    {
                        activate = 1;
                    }
                }
                else
                {
                    scale = 1;
                }
                // Touches are scanned only on the frame touch 0 begins, then activate is cleared.
                if (activate == 1)
                {
                    this.i = 0;
                    while (i < UnityEngine.Input.touchCount)
                    {
                        this.touch_x = UnityEngine.Input.GetTouch(i).position.x;
                        this.touch_y = (UnityEngine.Screen.height - UnityEngine.Input.GetTouch(i).position.y);
                        if ((touch_x > mask_x)
                            &&
                            (touch_x < mask_x + mask_width)
                            &&
                            (touch_y > mask_y)
                            &&
                            (touch_y < mask_y + mask_height)
                        )
                        {
                            scale = 1.1f;
                            UnityEngine.MonoBehaviour.print("pressed");
                            // A touch must begin inside the mask to load the scene.
                            if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began)
                            {
                                this.press();
                            }
                        }

                        i++;
                    }
                    activate = 0;
                }
                // Mouse clicks count only in the Windows editor; strict bounds exclude the edges.
                if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
                {
                    if (!((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) <= y)
                        && !((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) >= (y + height))
                        && !((UnityEngine.Input.mousePosition.x) <= x)
                        && !((UnityEngine.Input.mousePosition.x) >= (x + width)))
                    {
                        scale = 1.05f;
                        if (UnityEngine.Input.GetMouseButton(0))
                        {
                            scale = 1.1f;
                        }

                        if (UnityEngine.Input.GetMouseButtonDown(0))
                        {
                            press();
                        }
                    }
                    else
                    {
                        scale = 1;
                    }
                }
            }
        }
        alpha = 0.85f;
        // Same gate as above, checked again each frame before the developer actions.
        if (UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_message")) == 0 && UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_options")) == 0)
        {
            // The flag is cleared after one run, so each set_cheat call applies the grant and its
            // message once.
            if (android_cheat == 1)
            {
                // Writes event_open 25 and money 1000000 to PlayerPrefs; the spawned message then
                // receives its text, button mode 1 and this object as host, in that order.
                UnityEngine.PlayerPrefs.SetInt("event_open", 25);
                UnityEngine.PlayerPrefs.SetInt("money", 1000000);
                my_message = UnityEngine.Object.Instantiate(message, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));

                my_message.SendMessage("set_text", ("Cheat is activated.\n" + "$1,000,000 earned\n" + "All levels is opened"));
                my_message.SendMessage("button_mode", (1));
                my_message.SendMessage("get_host", (this.gameObject));
                android_cheat = 0;
            }
            // GetKeyDown(F11) is true only on the frame F11 goes down, so holding S and D while
            // pressing F11 applies the grant once per press.
            if ((UnityEngine.Input.GetKeyDown(KeyCode.F11) && UnityEngine.Input.GetKey("s")) && UnityEngine.Input.GetKey("d"))
            {
                UnityEngine.PlayerPrefs.SetInt("event_open", 25);
                UnityEngine.PlayerPrefs.SetInt("money", 1000000);
                my_message = UnityEngine.Object.Instantiate(message, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));

                my_message.SendMessage("set_text", ("Cheat is activated.\n" + "$1,000,000 earned\n" + "All levels is opened"));
                my_message.SendMessage("button_mode", (1));
                my_message.SendMessage("get_host", (this.gameObject));
            }
            // Both keys are read with GetKey, so this runs on every gated frame while S and W stay
            // held.
            if (UnityEngine.Input.GetKey("s") && UnityEngine.Input.GetKey("w"))
            {
                // DeleteAll removes every saved key, including language and money. The message
                // uses button mode 0, and the object named id_plugin is then told to
                // delete_progress, so it must exist.
                UnityEngine.PlayerPrefs.DeleteAll();
                my_message = UnityEngine.Object.Instantiate(message, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));

                my_message.SendMessage("set_text", ("The game memory and online progress is clear\n" + "Please restart the game"));
                my_message.SendMessage("button_mode", (0));
                my_message.SendMessage("get_host", (this.gameObject));
                UnityEngine.GameObject.Find("id_plugin").SendMessage("delete_progress");
            }
        }
    }
    public virtual new void FixedUpdate()
    {
    }
    public virtual new void OnGUI()
    {
    }
    /// <summary>
    /// Application.LoadLevel loads the scene by name; the scene must be included in the build.
    /// </summary>
    public virtual new void press()
    {
        UnityEngine.Application.LoadLevel("scene_missions");
    }
    /// <summary>
    /// SendMessage target that stores a string into m_result.
    /// </summary>
    public virtual new void message_result(string value)
    {
        this.m_result = value;
    }
    /// <summary>
    /// SendMessage target that sets load to 1.
    /// </summary>
    public virtual new void was_load()
    {
        load = 1;
    }
    /// <summary>
    /// SendMessage target that stores the given value in login.
    /// </summary>
    public virtual new void was_login(int value)
    {
        login = value;
    }
    public virtual new void update_lang()
    {
        language = UnityEngine.PlayerPrefs.GetString("language");
    }
    /// <summary>
    /// Only raises the flag; the grant runs in a later Update once no tag_options or tag_message
    /// object exists.
    /// </summary>
    public virtual new void set_cheat()
    {
        android_cheat = 1;
    }
}
