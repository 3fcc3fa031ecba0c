// Drives the start's Session as a player would, and keeps what it printed.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly List<string> log = new List<string>();
    public readonly Session session;

    public Play(string scene = "scene_base", string lang = "eng", params (string key, object value)[] prefs)
    {
        // Each pref becomes a tab-separated line of key, type and value. Anything neither int nor
        // float is written as a string.
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, prefs.Select(p => p.key + "\t" + (p.value is int ? "int" : p.value is float ? "float" : "string") + "\t" + p.value));
        session = new Session(file, lang, scene, log.Add);
    }

    /// <summary>Runs typed commands, one a line, and returns what they printed.</summary>
    public List<string> Run(params string[] commands)
    {
        // Only the lines these commands add are returned, while log keeps everything the session
        // printed.
        int from = log.Count;
        foreach (string c in commands) session.Run(c);
        return log.Skip(from).ToList();
    }

    public List<string> Screen() { return Run("screen"); }
    /// <summary>
    /// Each call adds a fresh screen dump to log and matches it by substring.
    /// </summary>
    public bool Drawn(string what) { return Screen().Any(l => l.Contains(what)); }
}
