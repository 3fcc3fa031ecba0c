/*
 * Cycles the music volume setting in steps of 10 and shows it on a centred, screen-scaled button.
 * Update rebuilds the layout every frame, overriding Start's layout. It reads touch and
 * editor-mouse input only after five frames and while no "tag_message" object exists. press saves
 * the new value to the "music_value" preference, plays a short preview sound at that volume unless
 * it wrapped to 0, and tells "music_controller" to reapply the volume. OnGUI shows "OFF" for 0,
 * otherwise the value as a percentage.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_music_s : MonoBehaviour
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
    /// Zoom around the button centre: 1 idle, 1.05 on editor hover, 1.1 while pressed.
    /// </summary>
    private float scale = 1f;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    /// <summary>
    /// Counts up to 5 unblocked frames before input is read.
    /// </summary>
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
    /// <summary>
    /// Integer slot index; the button sits line_number heights below 26.5% of the screen height.
    /// </summary>
    public int line_number;
    /// <summary>
    /// Music volume as 0 to 100, loaded from "music_value" in Start and changed by press.
    /// </summary>
    private float value;
    private GameObject my_sound_change;
    /// <summary>
    /// Prefab spawned by press to preview the new volume.
    /// </summary>
    public GameObject sound_change;

    public virtual void Start()
    {
        width = Screen.width * 0.264f;
        height = Screen.height * 0.078f;
        x = Screen.width / 2 - width / 2;
        y = Screen.height * 0.294f;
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
        value = PlayerPrefs.GetFloat("music_value");
    }

    public virtual void Update()
    {
        if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
        {
            // Replaces Start's layout every frame. On 1280x720: height 54.72, width 328.32, x =
            // 640 - 164.16 = 475.84.
            height = Screen.height * 0.076f;
            width = height * 6f;
            x = Screen.width / 2 - width / 2;
            y = Screen.height * 0.265f + height * line_number;
            lock_width = width / 5f;
            lock_height = height;
            lock_y = y;
            lock_x = x + width - lock_width * 1.5f;
            // The hit mask always matches the drawn rectangle.
            mask_x = x; mask_y = y; mask_width = width; mask_height = height;
            if (time < 5)
            {
                time++;
            }
            if (time == 5)
            {
                mouse_x = Input.mousePosition.x;
                mouse_y = Screen.height - Input.mousePosition.y;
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
                    // Only a touch inside the mask whose phase is Began fires press; other touches
                    // inside only set the zoom.
                    for (i = 0; i < Input.touchCount; i++)
                    {
                        touch_x = Input.GetTouch(i).position.x;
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
                // The nested if has no braces, so the following else belongs to the hover test and
                // only runs in the Windows editor.
                if (Application.platform == RuntimePlatform.WindowsEditor)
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
        alpha = 0.85f;
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void OnGUI()
    {
        GUI.depth = -1200;
        GUI.color = new Color(1f, 1f, 1f, 0.85f);
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2((x + (width / 2f)), (y + (height / 2f))));
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
        // The caption is scaled by scale × Screen.width / 2000 about the screen centre line.
        GUIUtility.ScaleAroundPivot(new Vector2((Screen.width / size), (Screen.width / size)), new Vector2((Screen.width / 2), (y + (height / 2f))));
        GUI.color = new Color(1f, 1f, 1f, 1f);
        if (value == 0f)
        {
            GUI.Label(new Rect((x + 3), (y + 3), width, height), ("MUSIC: " + "OFF"), font2);
            GUI.Label(new Rect(x, y, width, height), ("MUSIC: " + "OFF"), font);
        }
        else
        {
            // Concatenation prints the float as is, for example "MUSIC: 40%".
            GUI.Label(new Rect((x + 3), (y + 3), width, height), ("MUSIC: " + value + "%"), font2);
            GUI.Label(new Rect(x, y, width, height), ("MUSIC: " + value + "%"), font);
        }
    }

    public virtual void press()
    {
        // Steps of 10 wrap after 100: 90 goes to 100, and 100 goes to 110, which becomes 0. A
        // saved value that is not a multiple of 10, such as 95, goes to 105 and then to 0.
        value += 10;
        if (value > 100)
        {
            value = 0f;
        }
        else
        {
            // The preview plays at value / 100 (0.4 for 40) and the instance is destroyed after 2
            // seconds. No preview is played when the value wraps to 0.
            my_sound_change = Instantiate(sound_change, Vector3.zero, Quaternion.identity);
            my_sound_change.GetComponent<AudioSource>().volume = value / 100f;
            UnityEngine.Object.Destroy(my_sound_change, 2f);
        }
        // The value is saved before the controller is notified, so "change_volume" can read the
        // new value from PlayerPrefs.
        PlayerPrefs.SetFloat("music_value", value);
        GameObject.Find("music_controller").SendMessage("change_volume");
    }

    public virtual void Main()
    {
    }
}
