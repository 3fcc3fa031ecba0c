// One play session: starts the player on a scene and carries out the typed commands (the README lists them).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Session
{
    /// <summary>
    /// Receives every line this class prints: results of the prefs, scene and screen commands, and
    /// its error messages.
    /// </summary>
    readonly Action<string> print;

    public Session(string prefsFile, string language, string scene, Action<string> output)
    {
        print = output;
        PlayerLoop.Reset();
        PlayerLoop.Output = output;
        PlayerPrefs.Open(prefsFile);
        // Only "rus" selects Russian; any other language string, null included, selects English.
        Application.systemLanguage = language == "rus" ? SystemLanguage.Russian : SystemLanguage.English;
        // A fixed seed of 1, so the same commands give the same random values on every run.
        UnityEngine.Random.InitState(1);
        PlayerLoop.SceneBuilder = Scenes.Build;
        PlayerLoop.LoadScene(scene);
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on any machine; "0,5" throws
    /// FormatException, which Run turns into "bad command".
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    public void Run(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # are skipped.
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        // Missing words (IndexOutOfRangeException), unparsable or too large numbers and unknown
        // key names all print "bad command"; any other exception goes on to the caller.
        try
        {
            switch (w[0])
            {
                case "frames": PlayerLoop.Frames(int.Parse(w[1])); break;
                // The last word is the frame count and the words between are the key name, so "key
                // left shift 3" holds "left shift" for 3 frames; "key 3" gives an empty name,
                // which fails to parse.
                case "key": Input.HoldKey(string.Join(" ", w.Skip(1).Take(w.Length - 2)), int.Parse(w[w.Length - 1])); break;
                case "touch": Input.Tap(Number(w[1]), Number(w[2])); break;
                case "tap": Tap(w); break;
                // Only x is set; y and z are always 0.
                case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
                case "wheel": Input.Wheel(Number(w[1])); break;
                case "pause": PlayerLoop.Pause(true); break;
                case "resume": PlayerLoop.Pause(false); break;
                case "screen": Screen(); break;
                case "prefs": foreach (string l in PlayerPrefs.Lines()) print(l.Replace('\t', ' ')); break;
                case "scene": print("scene " + Application.loadedLevelName); break;
                default: print("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
        {
            print("bad command: " + line);
        }
    }

    // What a uGUI Button's OnClick does: SendMessage to the named object.
    void Tap(string[] w)
    {
        // The first try takes the last word as the method and the rest as the object's name: "tap
        // Play Button OnClick" gives the object "Play Button" and the method OnClick.
        string name = string.Join(" ", w.Skip(1).Take(w.Length - 2)), method = w[w.Length - 1];
        object arg = null;
        GameObject target = GameObject.Find(name);
        // The second try reads the last word as an argument: "tap Menu Select 2" gives the object
        // "Menu", the method Select and the int 2, while a word that is not an integer is passed
        // as a string.
        if (target == null && w.Length > 3)
        {
            name = string.Join(" ", w.Skip(1).Take(w.Length - 3));
            method = w[w.Length - 2];
            string a = w[w.Length - 1];
            arg = int.TryParse(a, out int i) ? i : a;
            target = GameObject.Find(name);
        }
        // When a second try was made, the name shown is the shorter one from that try.
        if (target == null) { print("no active object " + name); return; }
        target.SendMessage(method, arg);
    }

    void Screen()
    {
        print("screen " + Application.loadedLevelName);
        // Draws with a higher depth are listed first; the index i keeps draws of equal depth in
        // the order they were made.
        foreach (GUI.Draw d in GUI.draws.Select((d, i) => (d, i)).OrderByDescending(p => p.d.depth).ThenBy(p => p.i).Select(p => p.d))
            print("  " + d);
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled))
            print("  ui text " + t.name + ": \"" + t.text.Replace("\n", "\\n") + "\"");
        foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.enabled))
            print("  ui image " + i.name + ": " + ((i.overrideSprite ?? i.sprite)?.name ?? "none"));
        foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying))
            print("  sound " + a.name + ": " + a.clip?.name + " volume " + a.volume.ToString("0.##", CultureInfo.InvariantCulture));
        foreach (Animator a in UnityEngine.Object.FindObjectsOfType<Animator>())
            print("  animator " + a.name + ": " + string.Join(", ", a.parameters.Select(p => p.Key + "=" + p.Value)));
    }
}
