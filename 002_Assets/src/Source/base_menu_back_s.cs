/*
 * Draws a full-screen background and, over it, a title texture chosen by the language stored in
 * PlayerPrefs, reading that setting again when update_lang is sent to it.
 */
using System;
using UnityEngine;
[System.Serializable]
public class base_menu_back_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D back;
    private string path;
    public UnityEngine.Texture2D title_eng;
    public UnityEngine.Texture2D title_rus;
    private string language;
    private int one_load;
    public base_menu_back_s() : base()
    {
    }
    public virtual new void Start()
    {
        language = UnityEngine.PlayerPrefs.GetString("language");
    }
    public virtual new void Update()
    {
        // Reads the language once more on the first Update.
        if (one_load == 0)
        {
            one_load = 1;
            language = UnityEngine.PlayerPrefs.GetString("language");
        }
    }
    public virtual new void OnGUI()
    {
        // Higher GUI.depth draws behind GUI from scripts with lower depth.
        UnityEngine.GUI.depth = 1000;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), back);
        // Any value other than eng, including an unset key, shows the Russian title.
        if (language == "eng")
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), title_eng);
        else
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), title_rus);
    }
    public virtual new void update_lang()
    {
        language = UnityEngine.PlayerPrefs.GetString("language");
    }
}
