/*
 * Implements the options button: a touch or editor click inside its rectangle starts a short
 * timer. Once FixedUpdate has accumulated 0.1 seconds, it spawns the options_set prefab if no
 * object tagged tag_options exists. Update handles input only while no options or message objects
 * are present, and only from the fifth such frame on. Touches use the mask rectangle and the mouse
 * uses the x, y, width, height rectangle. The language is read on the first Update and again on
 * update_lang; this class draws nothing.
 */
using System;
using UnityEngine;
[System.Serializable]
public class button_options_s : UnityEngine.MonoBehaviour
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
    /// Prefab instantiated at the origin when the press delay runs out.
    /// </summary>
    public UnityEngine.GameObject options_set;
    private string language;
    private int one_load;
    /// <summary>
    /// Seconds accumulated since press while timerAllow is 1; both are reset when the delay fires.
    /// </summary>
    private float timerOption;
    private int timerAllow;
    public button_options_s() : base()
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
        // Input gate: nothing is read while any tag_options or tag_message object exists.
        if (UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_options")) == 0 && UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_message")) == 0)
        {
            // Lock slice at the right end: width 400 at x 0 gives a slice from 280 to 360.
            lock_width = width / 5;
            lock_height = height;
            lock_y = y;
            lock_x = x + width - lock_width * 1.5f;
            // Input begins on the fifth frame that passes the gate.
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
                // Touches are scanned only on a frame where touch 0 began; activate is cleared
                // after the scan.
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
                            if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began)
                            {
                                this.press();
                            }
                        }

                        i++;
                    }
                    activate = 0;
                }
                if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
                {
                    if (!((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) <= y)
                        && !((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) >= (y + height))
                        && !((UnityEngine.Input.mousePosition.x) <= x)
                        && !((UnityEngine.Input.mousePosition.x) >= (x + width)))
                    {
                        scale = 1.05f;
                        // A click starts the timer once; holding only keeps the scale at 1.1.
                        if (UnityEngine.Input.GetMouseButtonDown(0))
                        {
                            press();
                        }

                        if (UnityEngine.Input.GetMouseButton(0))
                        {
                            scale = 1.1f;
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
    }
    public virtual new void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so with the default 0.02 s the
        // 0.1 threshold is reached after about five steps.
        if (timerAllow == 1)
        {
            timerOption += UnityEngine.Time.deltaTime;
        }
        // Pressing again during the delay only sets the same flag, so the delay still fires once.
        if (timerOption >= 0.1f)
        {
            UnityEngine.Debug.Log("timerOption = " + timerOption);
            timerOption = 0;
            timerAllow = 0;
            // Spawns only when no tag_options object exists, the same condition that Update's gate
            // checks.
            if (UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_options")) == 0)
            {
                UnityEngine.Object.Instantiate(options_set, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
            }
        }
    }
    public virtual new void OnGUI()
    {
    }
    /// <summary>
    /// Only arms the timer; the panel appears from FixedUpdate after the delay.
    /// </summary>
    public virtual new void press()
    {
        timerAllow = 1;
    }
    public virtual new void update_lang()
    {
        language = UnityEngine.PlayerPrefs.GetString("language");
    }
}
