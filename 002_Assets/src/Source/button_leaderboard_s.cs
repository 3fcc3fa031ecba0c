/*
 * Turns the bottom-left corner of the screen into a leaderboard button. Touches or editor clicks
 * there ask a plugin controller object to connect, submit the saved total score and open the
 * leaderboard. Update rebuilds the rectangle each frame, with the touch mask covering only the
 * lower-left quarter of the drawn area. It handles input only while no object tagged tag_message
 * exists, and from the fifth such frame on. While the button is hovered in the Windows editor, it
 * sets a label on the button_info object in the current language.
 */
using System;
using UnityEngine;
[System.Serializable]
public class button_leaderboard_s : UnityEngine.MonoBehaviour
{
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
    public UnityEngine.Texture2D text_start_rus;
    public UnityEngine.Texture2D text_start_eng;
    private string language;
    /// <summary>
    /// Found by name in Start and reused by press; press cannot send if no object named
    /// plugin_controller existed when Start ran.
    /// </summary>
    private UnityEngine.GameObject plugin_controller;
    public button_leaderboard_s() : base()
    {
        scale = 1;
    }
    public virtual new void Start()
    {
        plugin_controller = UnityEngine.GameObject.Find("plugin_controller");
        language = UnityEngine.PlayerPrefs.GetString("language");
        // x and y are computed before width and height are assigned, so they use those fields as
        // they stand here (0 on a fresh instance), giving x = 960 on a 1920-wide screen; Update
        // replaces all of these on its first run.
        x = UnityEngine.Screen.width / 2 - this.width / 2;
        y = UnityEngine.Screen.height / 2 - this.height / 2;
        width = UnityEngine.Screen.width / 5;
        height = UnityEngine.Screen.height / 8;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if (mask_width != width)
        {
            var overflow_x = (mask_width - width);
            mask_x = (mask_x - overflow_x / 2);
        }
        if (mask_height != height)
        {
            var overflow_y = (mask_height - height);
            mask_y = (mask_y - overflow_y / 2);
        }
    }
    public virtual new void Update()
    {
        // Height is 22% of the screen and width 1.4 times that, anchored at the bottom-left: at
        // 1080 high, height is 237.6, width 332.64 and y 842.4.
        height = UnityEngine.Screen.height * 0.22f;
        width = height * 1.4f;
        x = 0;
        y = UnityEngine.Screen.height - height;
        // The mask is half as wide and half as high and shares the bottom-left corner: at 1080
        // high it spans 166.32 by 118.8, starting at y 961.2.
        mask_width = width / 2;
        mask_height = height / 2;
        mask_x = 0;
        mask_y = UnityEngine.Screen.height - mask_height;
        // This button waits only for message boxes; tag_options objects do not block it.
        if (UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_message")) == 0)
        {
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

                        // activate is cleared inside the loop, but the loop condition does not
                        // read it, so every touch is still tested this frame.
                        activate = 0;
                        i++;
                    }
                }
                // Mouse test in the Windows editor only, against the full drawn rectangle rather
                // than the mask.
                if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
                {
                    if (!((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) <= y))
                    if (!((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) >= (y + height)))
                    if (!((UnityEngine.Input.mousePosition.x) <= x))
                    if (!((UnityEngine.Input.mousePosition.x) >= (x + width)))
                    {
                        scale = 1.05f;
                        // The info text is sent on each hovered frame; any language other than eng
                        // gets the Russian text.
                        if (language == "eng")
                            UnityEngine.GameObject.Find("button_info").SendMessage("set_text", ("LEADERBOARD"));
                        else
                            UnityEngine.GameObject.Find("button_info").SendMessage("set_text", ("ТАБЛИЦА ЛИДЕРОВ"));
                        if (UnityEngine.Input.GetMouseButton(0))
                        {
                            scale = 1.1f;
                        }

                        if (UnityEngine.Input.GetMouseButtonDown(0))
                        {
                            press();
                        }

                        // Returning early keeps the scale reset below from undoing the hover
                        // scale.
                        return;
                    }
                    scale = 1;
                }
            }
        }
    }
    public virtual new void OnGUI()
    {
    }
    /// <summary>
    /// The three messages are sent in this order; PlayerPrefs.GetInt gives 0 when TotalScore has
    /// never been saved.
    /// </summary>
    public virtual new void press()
    {
        plugin_controller.SendMessage("plugin_connect");
        plugin_controller.SendMessage("submit", UnityEngine.PlayerPrefs.GetInt("TotalScore"));
        plugin_controller.SendMessage("show_leaderboard");
    }
}
