/*
 * Draws the "Language:" label in English or Russian near the bottom-left, scaled to the screen
 * height. The language is read from PlayerPrefs once, on the first FixedUpdate, and again whenever
 * "update_lang" is received. Until the first read it is null, so OnGUI shows the Russian label.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class language_text_s : MonoBehaviour
{
    public GUIStyle font;
    private string language;
    private int one_load;
    /// <summary>
    /// Reference height: the label is scaled by Screen.height / 800, so on a 720-pixel screen it is
    /// drawn at 0.9, pivoted on the bottom-left corner.
    /// </summary>
    private float font_size = 800f;

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        // one_load makes the PlayerPrefs read happen only once; later changes arrive through
        // update_lang.
        if (one_load == 0)
        {
            one_load = 1;
            language = PlayerPrefs.GetString("language");
        }
    }

    public virtual void OnGUI()
    {
        GUIUtility.ScaleAroundPivot(new Vector2((Screen.height / font_size), (Screen.height / font_size)), new Vector2(0, Screen.height));
        if (language == "eng")
        {
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "Language:", font);
        }
        else
        {
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "Язык:", font);
        }
    }

    public virtual void update_lang()
    {
        language = PlayerPrefs.GetString("language");
    }

    public virtual void Main()
    {
    }
}
