/*
 * Places a square language button near the bottom-left of the screen; when it is touched or
 * clicked, it switches the stored language to English and tells the other menu objects to reload
 * it. Update rebuilds the layout every frame from the screen size. It handles input only while no
 * object tagged tag_options exists, and only from the fifth such frame on. Touches are tested
 * against the mask rectangle, and mouse input only in the Windows editor. OnGUI draws the texture
 * enlarged around its centre by the current scale.
 */
using System;
using UnityEngine;
[System.Serializable]
public class button_eng_s : UnityEngine.MonoBehaviour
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
    /// <summary>
    /// Scale applied in OnGUI: 1 idle, 1.05 hovered by the mouse, 1.1 while touched or held.
    /// </summary>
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
    public button_eng_s() : base()
    {
        scale = 1;
    }
    public virtual new void Start()
    {
    }
    public virtual new void Update()
    {
        // Layout follows the current resolution each frame: at 1920x1080, x = 15.36, y is about
        // 941.76, height and width are about 120.96, and x then shifts right by 1.2 widths to
        // about 160.5.
        x = UnityEngine.Screen.width * 0.007999994f;
        y = UnityEngine.Screen.height * 0.8719959f;
        height = UnityEngine.Screen.height * 0.1119999f;
        width = height;
        x = x + width * 1.2f;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        // While any object tagged tag_options exists, this button ignores input and its frame
        // counter does not advance.
        if (UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_options")) == 0)
        {
            // Input starts on the fifth frame without such an object.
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
                // activate is cleared after the scan, so touches are tested only on a frame where
                // touch 0 has just begun.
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
                            // press needs that touch to have begun this frame; on that frame the
                            // button also takes scale 1.1.
                            if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began)
                            {
                                this.press();
                            }
                        }

                        i++;
                    }
                    activate = 0;
                }
                // Mouse handling exists only in the Windows editor; elsewhere only touches press
                // the button.
                if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
                {
                    // The nested ifs act as one strict-bounds test on the drawn rectangle; on a
                    // hit the method returns early, so the reset to 1 below is skipped.
                    if (!((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) <= y))
                    if (!((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) >= (y + height)))
                    if (!((UnityEngine.Input.mousePosition.x) <= x))
                    if (!((UnityEngine.Input.mousePosition.x) >= (x + width)))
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

                        return;
                    }
                    scale = 1;
                }
            }
        }
    }
    public virtual new void OnGUI()
    {
        // ScaleAroundPivot changes GUI.matrix so the texture grows around its own centre: scale
        // 1.1 on a 120-pixel button draws it 132 pixels wide with the same centre.
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(scale, scale), new UnityEngine.Vector2(x + width / 2, y + height / 2));
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, width, height), button_image);
    }
    /// <summary>
    /// Stores the choice and sets a changed flag, then sends update_lang to each named menu object.
    /// Every one must exist, since GameObject.Find returns null otherwise and the call on it
    /// throws, leaving the rest unnotified.
    /// </summary>
    public virtual new void press()
    {
        UnityEngine.PlayerPrefs.SetString("language", "eng");
        UnityEngine.PlayerPrefs.SetInt("LanguageHasBeenChanged", 1);
        UnityEngine.GameObject.Find("language_text").SendMessage("update_lang");
        UnityEngine.GameObject.Find("button_play").SendMessage("update_lang");
        UnityEngine.GameObject.Find("button_options").SendMessage("update_lang");
        UnityEngine.GameObject.Find("button_exit").SendMessage("update_lang");
        UnityEngine.GameObject.Find("base_menu_back").SendMessage("update_lang");
    }
}
