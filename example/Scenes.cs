// The host's part: for each scene name, the GameObjects, tags, components, prefabs and Inspector values that the
// scripts look up. Textures, sprites and sounds are blank placeholders named "<object>.<field>".
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Scene names with a fixed builder; any other name falls to the race rule in Build.
    /// </summary>
    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        ["scene_base"] = Base,
        ["scene_missions"] = () => Missions(),
        ["scene_shop"] = () => Shop(),
        ["scene_garage"] = () => Garage(),
        ["scene_rateme"] = () => RateMe(),
        ["scene_final"] = () => Final(),
    };

    // Each scene's builder is in its own file.
    static partial void Missions();
    static partial void Shop();
    static partial void Garage();
    static partial void RateMe();
    static partial void Final();
    static partial void Race(int level);

    public static void Build(string name)
    {
        // A named scene wins. Otherwise "scene" plus a level number builds a race: "scene3" gives
        // Race(3) when LevelLaps has at least four entries. "scene-1", "scene_x" and out-of-range
        // levels only log, and a null name throws from the lookup.
        if (builders.TryGetValue(name, out Action build)) build();
        else if (name.StartsWith("scene") && int.TryParse(name.Substring(5), out int level) && level >= 0 && level < LevelLaps.Length) Race(level);
        else Debug.Log("No builder for scene " + name);
    }

    /// <summary>A scene object, under a parent when one is given.</summary>
    public static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        // The tag is set before parenting. Passing false keeps the local position at zero, so the
        // child sits at its parent's origin.
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>Adds a component, gives its empty art fields placeholders, then sets its Inspector values.</summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        // Only public instance fields are looked at. Value-type fields box to non-null and are
        // skipped, as are fields the component already filled itself.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(c) != null) continue;
            // The placeholder name is the object's name plus the field's, so field wheel on object
            // car gives "car.wheel".
            string art = go.name + "." + f.Name;
            if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(c, Tex(art));
            else if (f.FieldType == typeof(Sprite)) f.SetValue(c, new Sprite { name = art });
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = art });
            else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
            else if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("sound")) f.SetValue(c, Sound(art));
        }
        // This runs after the placeholders so the Inspector values can replace them.
        set?.Invoke(c);
        return c;
    }

    public static Texture2D Tex(string name) { return new Texture2D { name = name }; }

    /// <summary>
    /// Names run from name0 to name(count-1), so Texs("digit", 3) gives digit0, digit1 and digit2.
    /// A negative count throws.
    /// </summary>
    public static Texture2D[] Texs(string name, int count)
    {
        var all = new Texture2D[count];
        for (int i = 0; i < count; i++) all[i] = Tex(name + i);
        return all;
    }

    /// <summary>A prefab: made like a scene object, then kept out of the scene.</summary>
    public static GameObject Prefab(string name, Action<GameObject> build, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        build(go);
        return PlayerLoop.Asset(go);
    }

    /// <summary>A one-shot sound prefab: an AudioSource with a placeholder clip.</summary>
    public static GameObject Sound(string name)
    {
        return Prefab(name, go => go.AddComponent<AudioSource>().clip = new AudioClip { name = name });
    }

    /// <summary>The message box (message_s) with its OK, YES and NO buttons, all tagged tag_message.</summary>
    public static GameObject Message()
    {
        // The buttons are separate prefabs held in message_s fields, not children of the box.
        return Prefab("message", go => Add<message_s>(go, m =>
        {
            m.message_ok = Prefab("message_ok", b => Add<button_ok_s>(b), "tag_message");
            m.message_yes = Prefab("message_yes", b => Add<button_yes_s>(b), "tag_message");
            m.message_no = Prefab("message_no", b => Add<button_no_s>(b), "tag_message");
        }), "tag_message");
    }

    /// <summary>The options panel; in a race the same prefab is the pause panel.</summary>
    public static GameObject Options()
    {
        return Prefab("options_set", go =>
        {
            Add<options_set_s>(go);
            Add<button_screen_s>(Obj("button_screen", go, "tag_options"), b => b.line_number = 0);
            Add<button_sound_s>(Obj("button_sound", go, "tag_options"), b => b.line_number = 1);
            Add<button_music_s>(Obj("button_music", go, "tag_options"), b => b.line_number = 2);
            Add<resoluton_slider_s>(Obj("resolution_slider", go, "tag_options"), s =>
            {
                s.vertical = false; s.x_koeff = 0.3f; s.y_koeff = 0.62f; s.width_koeff = 0.4f; s.height_koeff = 0.06f;
                s.scr_text = new string[6];
            });
            Add<button_close_s>(Obj("button_close", go, "tag_options"), b => b.line_number = 5);
            Add<button_menu_s>(Obj("button_menu", go, "tag_options"), b => b.line_number = 6);
        }, "tag_options");
    }

    /// <summary>The scene's music player (music_controller_s with its AudioSource); in the menu it plays the menu tune.</summary>
    static void MusicController(bool inMenu)
    {
        GameObject music = Obj("music_controller");
        Add<AudioSource>(music);
        Add<music_controller_s>(music, m => { m.in_menu = inMenu; m.music = new[] { new AudioClip { name = "music_controller.music0" } }; });
    }

    /// <summary>The menu music, kept across the menu scenes by MenuMusicController.</summary>
    public static void MenuMusic()
    {
        GameObject music = Obj("MenuMusic", null, "MenuMusic");
        Add<AudioSource>(music, a => { a.clip = new AudioClip { name = "MenuMusic.clip" }; a.loop = true; });
        Add<MenuMusicController>(music);
        Add<MenuStartMusic>(Obj("MenuStartMusic"));
    }
}
