/*
 * Drives scene_missions from PlayerPrefs that each test sets through Missions. The tests cover the
 * chosen level's prize, laps, map and arrow buttons, and the records and score in Russian. They
 * also cover the event list under a comma decimal culture, the car check before a race, and the
 * inputs that load the garage, shop or base menu.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MissionsTests
{
    static Play Missions(params (string, object)[] prefs) { return new Play("scene_missions", "eng", prefs); }

    [Fact]
    public void LevelChooserWalksOpenedLevelsWithPrizeLapsAndMap()
    {
        // With levels 1 and 2 opened, the screen first shows prize 600, one lap and map 2, and
        // rightButton is absent. Two PrevLevel taps reach ChoosedLevel 0 with three laps, where
        // leftButton is absent instead.
        var play = Missions(("language", "eng"), ("1LevelOpened", 1), ("2LevelOpened", 1));
        play.Run("frames 2");
        Assert.True(play.Drawn("ui text levelPrizeText: \"Prize : 600$\""));
        Assert.True(play.Drawn("ui text lapNumberText: \"Lap : 1\""));
        Assert.True(play.Drawn("mapPicture: MissionVisualParameters.lapsMap2"));
        Assert.Null(GameObject.Find("rightButton"));
        play.Run("tap LevelNumberChooseController PrevLevel", "tap LevelNumberChooseController PrevLevel");
        Assert.Equal(0, PlayerPrefs.GetInt("ChoosedLevel"));
        Assert.True(play.Drawn("ui text lapNumberText: \"Lap : 3\""));
        Assert.NotNull(GameObject.Find("rightButton"));
        Assert.Null(GameObject.Find("leftButton"));
        // NextLevel moves to 1; the blinking light starts blue and is red 80 frames later.
        play.Run("tap LevelNumberChooseController NextLevel", "tap LevelNumberChooseController LightBlinkingButton", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosedLevel"));
        Assert.NotNull(GameObject.Find("blueLight"));
        play.Run("frames 80");
        Assert.NotNull(GameObject.Find("redLight"));
        Assert.Null(GameObject.Find("blueLight"));
    }

    [Fact]
    public void RecordsShownInRussianAndLastScoreAddedOnce()
    {
        // BestTimeFloat 125.7 shows as 2:05, since 125 seconds is 2 minutes 5 seconds and the
        // fraction is dropped. scoreText is TotalScore 100 plus LastScore 50. It is still 150
        // after a trip to the shop and back, so LastScore is added once.
        var play = Missions(("language", "rus"), ("BestTimeFloat", 125.7f), ("PresentHighScore", 900), ("TotalScore", 100), ("LastScore", 50f), ("money", 700));
        play.Run("frames 2");
        Assert.True(play.Drawn("ui text bestTimeText: \"Лучшее время\""));
        Assert.True(play.Drawn("ui text bestTimeValue: \"2:05\""));
        Assert.True(play.Drawn("ui text bestScoreValue: \"900\""));
        Assert.True(play.Drawn("ui text moneyText: \"700\""));
        Assert.True(play.Drawn("ui text scoreText: \"150\""));
        play.Run("tap MissionMenuButtons Shop", "frames 1");
        PlayerLoop.LoadScene("scene_missions");
        play.Run("frames 2");
        Assert.True(play.Drawn("ui text scoreText: \"150\""));
    }

    // Also on a device whose numbers are written with a decimal comma.
    [Fact]
    public void EventListScrollsSelectsAndZooms()
    {
        // The current culture is swapped for one with a decimal comma and restored at the end;
        // errorCount must stay 0 under it.
        CultureInfo before = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = comma;
        var play = Missions(("language", "eng"), ("event_open", 1));
        // The touch at 140, 555 brings the list to Event: 2, and one wheel step brings it back to
        // Event: 1. Selecting event 1 shows its text and a 396 pixel preview, which the touch at
        // 1220, 190 enlarges to 648.
        play.Run("frames 6", "touch 140 555", "frames 2");
        Assert.True(play.Drawn("label \"Event: 2\" (68, 201"));
        play.Run("wheel 1", "frames 2");
        Assert.True(play.Drawn("label \"Event: 1\" (68, 201"));
        play.Run("touch 100 220", "frames 2");
        Assert.True(play.Drawn("Event 1 - Memories."));
        Assert.True(play.Drawn("texture event_lines.black_texture (884, 162, 396, 396)"));
        play.Run("touch 1220 190", "frames 2");
        Assert.True(play.Drawn("texture event_lines.black_texture (632, 36, 648, 648)"));
        // With event_open 1, the touch at 100, 330 meets a blocked event. The touch at 315, 515
        // moves the list to Event: 20, where the down arrow is no longer drawn.
        play.Run("touch 100 330", "frames 2");
        Assert.True(play.Drawn("THE EVENT IS BLOCKED"));
        play.Run("touch 315 515", "frames 3");
        Assert.True(play.Drawn("label \"Event: 20\" (68, 201"));
        Assert.False(play.Drawn("arrow_down.button_image"));
        Assert.Equal(0, PlayerLoop.errorCount);
        CultureInfo.CurrentCulture = before;
    }

    [Fact]
    public void StartRaceNeedsACarThenLoadsTheChosenLevel()
    {
        var play = Missions(("language", "eng"), ("1LevelOpened", 1));
        // Without CarBought, StartRace shows the buy-a-car message over BackgroundBlocker, and
        // Return removes both. With CarBought 1 it loads scene1 and stops MenuMusic.
        play.Run("frames 2", "tap MissionMenuButtons StartRace", "frames 2");
        Assert.True(play.Drawn("You must buy a car."));
        Assert.NotNull(GameObject.Find("BackgroundBlocker"));
        play.Run("key Return 1", "frames 3");
        Assert.Null(GameObject.Find("BackgroundBlocker"));
        Assert.False(play.Drawn("You must buy a car."));
        PlayerPrefs.SetInt("CarBought", 1);
        play.Run("tap MissionMenuButtons StartRace", "frames 1");
        Assert.Equal("scene1", Application.loadedLevelName);
        Assert.False(GameObject.Find("MenuMusic").GetComponent<AudioSource>().isPlaying);
    }

    [Theory]
    [InlineData("touch 640 360", "scene_garage")]
    [InlineData("tap MissionMenuButtons Garage", "scene_garage")]
    [InlineData("touch 640 560", "scene_shop")]
    [InlineData("tap MissionMenuButtons Shop", "scene_shop")]
    [InlineData("touch 30 30", "scene_base")]
    [InlineData("key escape 1", "scene_base")]
    [InlineData("tap BackToBaseMenuButton BackToBaseMenu", "scene_base")]
    public void GarageShopAndBackLoadTheirScenes(string command, string scene)
    {
        // car_number is left unset here, so the garage opens; the test below sets it to -1.
        var play = Missions(("language", "eng"));
        play.Run("frames 6", command, "frames 2");
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void GarageWithNoCarShowsTheMessage()
    {
        // car_number -1 keeps scene_missions loaded and shows the buy-a-car message over the
        // blocker.
        var play = Missions(("language", "eng"), ("car_number", -1));
        play.Run("frames 6", "touch 640 360", "frames 2");
        Assert.Equal("scene_missions", Application.loadedLevelName);
        Assert.True(play.Drawn("You must buy a car."));
        Assert.NotNull(GameObject.Find("BackgroundBlocker"));
    }
}
