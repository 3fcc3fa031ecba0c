/*
 * Starts the menu scene and checks that bad commands are reported. Also checks that money saved by
 * one Session is read by a second Session on the same preference file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void MenuIsDrawnAndPlayLeadsToMissions()
    {
        var play = new Play();
        play.Run("frames 10");
        Assert.True(play.Drawn("texture base_menu_back.back"));
        play.Run("tap button_play press", "frames 2");
        Assert.Equal("scene_missions", Application.loadedLevelName);
    }

    [Fact]
    public void ProgressLastsBetweenRunsAndBadCommandsAreSaid()
    {
        string file = Path.GetTempFileName();
        var log = new List<string>();
        var first = new Session(file, "eng", "scene_base", log.Add);
        foreach (string c in new[] { "frames 6", "tap button_cheat press", "frames 2", "jump", "frames x", "tap nobody press" }) first.Run(c);
        // Only the last three log lines are compared: an unknown name, a count that is not a
        // number and an object that is not active.
        Assert.Equal(new[] { "unknown command: jump", "bad command: frames x", "no active object nobody" }, log.GetRange(log.Count - 3, 3));
        new Session(file, "eng", "scene_missions", log.Add);
        // The cheat button's money is read back after a new Session opens the same file.
        Assert.Equal(1000000, PlayerPrefs.GetInt("money"));
    }
}
