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
}
