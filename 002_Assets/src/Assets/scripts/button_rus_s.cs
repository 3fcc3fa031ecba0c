/*
 * Draws a small square button in the bottom-left corner that switches the interface language to
 * Russian. Update places the button every frame and reads input only after five frames and while
 * no "tag_options" object exists, so the button stays inert behind the options overlay. press
 * stores "rus" and a changed-language flag in PlayerPrefs, then sends "update_lang" to five named
 * objects so they refresh their text without a scene reload. OnGUI only draws the texture, zoomed
 * around its centre.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_rus_s : MonoBehaviour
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
    /// Counts up to 5 frames without an options overlay; input is read only at 5.
    /// </summary>
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    private int activate;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // The layout runs every frame, outside the options check. On 1280x720: x 10.24, y 627.84,
        // and a 80.64-pixel square that ends just above the bottom edge.
        x = Screen.width * 0.008f;
        y = Screen.height * 0.872f;
        height = Screen.height * 0.112f;
        width = height;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        // Only the options overlay blocks this button; "tag_message" objects do not.
        if (GameObject.FindGameObjectsWithTag("tag_options").Length == 0)
        {
            if (time < 5)
            {
                time++;
            }
            if (time == 5)
            {
                mouse_x = Input.mousePosition.x;
                mouse_y = Screen.height - Input.mousePosition.y;
                // When no touch is active the zoom resets to 1.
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
                    // Any touch that begins inside the square fires press; the strict comparisons
                    // exclude the edges.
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
                // The mouse is tested only in the Windows editor.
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
    }

    public virtual void OnGUI()
    {
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2((x + (width / 2f)), (y + (height / 2f))));
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
    }

    public virtual void press()
    {
        // Writes the language first, because each "update_lang" receiver may read it back from
        // PlayerPrefs, as language_text_s does.
        PlayerPrefs.SetString("language", "rus");
        PlayerPrefs.SetInt("LanguageHasBeenChanged", 1);
        // GameObject.Find returns only active objects. All five targets must exist and be active,
        // or SendMessage is called on null.
        GameObject.Find("language_text").SendMessage("update_lang");
        GameObject.Find("button_play").SendMessage("update_lang");
        GameObject.Find("button_options").SendMessage("update_lang");
        GameObject.Find("button_exit").SendMessage("update_lang");
        GameObject.Find("base_menu_back").SendMessage("update_lang");
    }

    public virtual void Main()
    {
    }
}
