// Stand-ins for the sign-in/leaderboard plug-in (on plugin_controller) and the online-progress plug-in (on id_plugin),
// not the real services: this machine's user is the signed-in player, and the scores sent are kept in a file under
// Application.persistentDataPath instead of online.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class leaderboard_plugin : MonoBehaviour
{
    public static string player { get { return Environment.UserName; } }
    static string file { get { return Path.Combine(Application.persistentDataPath, "leaderboard.txt"); } }

    public static Dictionary<string, int> board()
    {
        if (!File.Exists(file)) return new Dictionary<string, int>();
        return File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]));
    }

    public static void save(Dictionary<string, int> scores)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(file, scores.Select(p => p.Key + "\t" + p.Value));
    }

    public void plugin_connect() { Debug.Log("leaderboard: signed in as " + player); }

    /// <summary>Keeps the player's best score.</summary>
    public void submit(int score)
    {
        Dictionary<string, int> scores = board();
        if (!scores.TryGetValue(player, out int best) || score > best) scores[player] = score;
        save(scores);
    }

    public void show_leaderboard()
    {
        Debug.Log("leaderboard:");
        int place = 1;
        foreach (var p in board().OrderByDescending(p => p.Value)) Debug.Log("  " + place++ + ". " + p.Key + " " + p.Value);
    }
}

public class progress_plugin : MonoBehaviour
{
    /// <summary>Forgets what is kept online for this player: their scores.</summary>
    public void delete_progress()
    {
        Dictionary<string, int> scores = leaderboard_plugin.board();
        scores.Remove(leaderboard_plugin.player);
        leaderboard_plugin.save(scores);
        Debug.Log("online progress: deleted for " + leaderboard_plugin.player);
    }
}
