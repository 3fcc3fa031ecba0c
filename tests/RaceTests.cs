/*
 * Races driven through Play, where each test starts a scene with the preferences of an English
 * player on the buttons control, then feeds frame counts, held keys, taps and touches. Each test
 * checks either the lines the screen command prints or the scene's objects and PlayerPrefs. Race
 * puts the caller's preference pairs after the defaults, so a pair with the same key, such as
 * screen_mode 0 in the tilt test, comes later in the file Play writes. Car looks up the car by
 * name on every call, so it reads whatever scene is current at that moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    // A race as an English player with the BUTTONS control would start it.
    static Play Race(string scene, params (string, object)[] prefs)
    {
        // Defaults come first, then the caller's pairs: Race("scene2", ("lvl_nitro0", 2)) hands
        // Play three pairs, language, screen_mode and lvl_nitro0.
        return new Play(scene, "eng", new (string, object)[] { ("language", "eng"), ("screen_mode", 1f) }.Concat(prefs).ToArray());
    }

    /// <summary>
    /// GameObject.Find returns null when no active object is named player_car, so calling this
    /// after the scene has changed throws.
    /// </summary>
    static player_car_s Car() { return GameObject.Find("player_car").GetComponent<player_car_s>(); }

    // The x of each car's marker on the mini-map.
    static string Markers(Play play) { return string.Join(" ", play.Screen().Where(l => l.Contains("_image (") && l.Contains("mini_map.")).Select(l => l.Split('(')[1].Split(',')[0])); }

    // Throttle from the countdown's last 70 frames (a perfect start), then the two bends of each lap at full lock.
    static readonly string[] LapOne = { "frames 330", "key w 3000", "frames 122", "key d 165", "frames 254", "key d 168", "frames 271" }, LapTwo = { "key d 165", "frames 252", "key d 168" };

    /// <summary>
    /// Every row releases the throttle at the same moment: after 120 frames and then 280 - held
    /// more, the key goes down at frame 400 - held and stays for held + 5 frames. For 70 that is
    /// frame 330, the same start LapOne uses; 0 and 200 both end as BAD START with no bonus.
    /// </summary>
    [Theory]
    [InlineData(0, "BAD START!", 0)]
    [InlineData(40, "GOOD START!", 200)]
    [InlineData(70, "PERFECT START!", 400)]
    [InlineData(200, "BAD START!", 0)]
    public void CountdownStartsTheRaceByTheThrottleAtGo(int held, string text, int bonus)
    {
        var play = Race("scene2");
        play.Run("frames 120");
        // The countdown's first number is already drawn after 120 frames, before any key is
        // pressed.
        Assert.True(play.Drawn("texture countdown.number1"));
        play.Run("frames " + (280 - held), "key w " + (held + 5), "frames " + (held + 5));
        Assert.True(play.Drawn("texture countdown.number4"));
        Assert.True(play.Drawn("label \"" + text + "\""));
        Assert.Equal(bonus, Car().bonus);
        // Only the 70-frame row expects the border fire image; the 40-frame row earns a bonus but
        // no fire.
        Assert.Equal(held == 70, play.Drawn("black_border.fire_image"));
        Assert.Equal(1, Car().start_race);
        // The language preference Race wrote is still in place after the start.
        Assert.Equal("eng", PlayerPrefs.GetString("language"));
    }

    [Fact]
    public void DrivingThrottleSteeringNitroCockpitViewBrakeAndReverse()
    {
        // The shift press later spends from this nitro level, and after one press the test expects
        // nitro_count to be 1.
        var play = Race("scene2", ("lvl_nitro0", 2));
        var car = Car();
        // The mini-map with its axes swapped places the markers from the map's own corner: raising the map keeps their x.
        var map = GameObject.Find("mini_map").GetComponent<mini_map_s>();
        // rechange is set before the first 6 frames, so the markers read next already use the
        // swapped layout.
        map.rechange = true;
        play.Run("frames 6");
        string markers = Markers(play);
        // Only map_y changes between the two reads, and the marker x strings must match exactly.
        map.map_y = 0.5f;
        play.Run("frames 4");
        Assert.Equal(markers, Markers(play));
        // The throttle goes down after 6 + 4 + 320 = 330 frames, the same perfect-start frame
        // LapOne uses.
        play.Run("frames 320", "key w 240", "frames 120");
        Assert.True(car.speed > 0.7f && car.transform.position.z > 80);
        play.Run("key d 30", "frames 30");
        Assert.True(car.transform.eulerAngles.y > 5);
        play.Run("key left shift 1", "frames 60");
        Assert.Equal(1, car.nitro_count);
        Assert.True(car.speed > car.base_max_speed);
        Assert.Equal(1, GameObject.Find("real_camera").GetComponent<speed_blur_s>().blur);
        Assert.True(play.Drawn("texture speedometer.arrow_image") && play.Drawn("texture hp_bar.frames"));
        play.Run("key c 1", "frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("camera_view"));
        // With camera_view 1 the camera is expected to sit exactly 2 units above the car after two
        // frames.
        Assert.Equal(car.transform.position + new Vector3(0, 2, 0), GameObject.Find("camera").transform.position);
        // Holding s for 250 frames first brakes the forward motion and then reverses, so speed
        // ends below zero and the blur is back at 0.
        play.Run("key s 250", "frames 250");
        Assert.True(car.speed < 0);
        Assert.Equal(0, GameObject.Find("real_camera").GetComponent<speed_blur_s>().blur);
    }

    [Fact]
    public void TiltSteersInTiltModeWhereKeysAndTurnButtonsDoNot()
    {
        // This screen_mode 0 pair follows the default 1 in the list Race builds.
        var play = Race("scene2", ("screen_mode", 0f));
        var car = Car();
        play.Run("frames 330", "key w 200", "key d 200", "frames 200");
        // Precision 1 means one decimal place, so keys alone must leave the heading at 0, and the
        // turn button object must not exist.
        Assert.Equal(0, car.transform.eulerAngles.y, 1);
        Assert.Null(GameObject.Find("Button (1)"));
        // With the throttle held, tilt 0.5 turns the car past 5 degrees within 30 frames.
        play.Run("tilt 0.5", "key w 30", "frames 30");
        Assert.True(car.transform.eulerAngles.y > 5);
    }

    [Fact]
    public void OpponentsDriveTheirLanesAndTheStandingsOrderAllCars()
    {
        var play = Race("scene4");
        play.Run("frames 900");
        enemy_s[] enemies = GameObject.FindGameObjectsWithTag("tag_enemy").Select(e => e.GetComponent<enemy_s>()).ToArray();
        Assert.Equal(3, enemies.Length);
        // After 900 frames every opponent has passed at least 5 control points.
        Assert.All(enemies, e => Assert.True(e.passed_point >= 5));
        // The player never presses the throttle, so Player is expected last; the opponents are
        // ranked by passed_point.
        string[] order = enemies.OrderByDescending(e => e.passed_point).Select(e => e.driver_name).Append("Player").ToArray();
        // Each standings label is four spaces, the place, a colon and the name, for example "
        // 1: " followed by the leader's name.
        for (int i = 0; i < 4; i++) Assert.True(play.Drawn("label \"    " + (i + 1) + ": " + order[i] + "\""));
    }

    // Full throttle without steering runs off the end of the road: the car falls, is put back at its last control point
    // and races on; an opponent killed before its first control point comes back above the finish and lands.
    [Fact]
    public void ACarOffTheRoadFallsAndComesBackAndAKilledOpponentLands()
    {
        var play = Race("scene0");
        var car = Car();
        // The opponent loses hp at frame 340, still inside the countdown, so it is killed before
        // its first control point.
        play.Run("frames 340", "tap enemy_car hp_down 5", "key w 350", "frames 400");
        Assert.True(car.transform.position.y < 0 && car.transform.position.z > 260);
        play.Run("frames 250");
        // After 250 more frames the car stands again at height 0.6, back before z 260 where it
        // left the road.
        Assert.Equal(0.6f, car.transform.position.y, 1);
        Assert.True(car.transform.position.z < 260);
        Assert.Equal(0.6f, GameObject.Find("enemy_car").transform.position.y, 1);
        // passed is saved so the test can show that racing continues from the restored point.
        float passed = car.passed_point;
        play.Run("key w 300", "key d 40", "frames 300");
        Assert.True(car.passed_point > passed && car.transform.position.y > 0);
    }

    [Fact]
    public void TwoLapsEndInTheResultsAndTheTapSavesTheWin()
    {
        // money 100 and event_open 1 are the starting values the checks after the tap are measured
        // against.
        var play = Race("scene1", ("event_open", 1), ("money", 100));
        play.Run(LapOne);
        Assert.True(play.Drawn("label \"LAST LAP!\"") && play.Drawn("label \"LAP: 2/2\""));
        play.Run(LapTwo);
        play.Run("frames 580");
        // The results show a $600 prize; after the tap money is 100 + 600 + bonus, which is 700 +
        // bonus.
        Assert.True(play.Drawn("label \"PRIZE\"") && play.Drawn("label \"$600\"") && play.Drawn("label \"TIME\"") && play.Drawn("finish_gui.medals0"));
        // The bonus is read while the race scene is still loaded, because Car cannot find the car
        // after the tap leaves the scene.
        float bonus = Car().bonus;
        play.Run("touch 640 360", "frames 160");
        Assert.Equal("scene_rateme", Application.loadedLevelName);
        Assert.Equal(700 + (int)bonus, PlayerPrefs.GetInt("money"));
        Assert.NotEqual("NOTHING", PlayerPrefs.GetString("time_for_event1", "NOTHING"));
        Assert.Equal(PlayerPrefs.GetInt("PresentHighScore").ToString(), PlayerPrefs.GetString("score_for_event1"));
        Assert.True(PlayerPrefs.GetFloat("BestTimeFloat") > 0 && PlayerPrefs.GetFloat("LastScore") > 0);
        // A win on scene1 counts in gc_win, raises event_open from 1 to 2 and opens level 2.
        Assert.Equal((1, 2, 1), (PlayerPrefs.GetInt("gc_win"), PlayerPrefs.GetInt("event_open"), PlayerPrefs.GetInt("2LevelOpened")));
    }

    // The finish forced by the cars' passed points: who crossed first, and which level, decide where the tap leads; two
    // opponents crossing in the same step take two places, so the player who follows is third.
    [Theory]
    [InlineData("scene24", true, "scene_final")]
    [InlineData("scene3", true, "scene_missions")]
    [InlineData("scene3", false, "scene_missions")]
    public void FinishPlaceAndLevelDecideTheRewardAndTheNextScene(string scene, bool win, string next)
    {
        // With open_rate 1 a scene3 finish leads to scene_missions, whereas the scene1 race
        // without it ended in scene_rateme.
        var play = Race(scene, ("open_rate", 1), ("time_for_event3", "00:07:12"));
        play.Run("frames 5");
        // Two opponents set to 1000 cross in the same frame, one frame before the player, so the
        // player finishes third.
        if (!win) { foreach (GameObject e in GameObject.FindGameObjectsWithTag("tag_enemy").Take(2)) e.GetComponent<enemy_s>().passed_point = 1000; play.Run("frames 1"); }
        Car().passed_point = 1000;
        play.Run("frames 310", "touch 640 360", "frames 160");
        Assert.Equal(next, Application.loadedLevelName);
        Assert.Equal((win ? 1 : 0, win ? 0 : 1), (PlayerPrefs.GetInt("gc_win"), PlayerPrefs.GetInt("gc_lose")));
        Assert.Equal(scene == "scene24" ? 1 : 0, PlayerPrefs.GetInt("game_completed"));
        // Substring(5) drops the five letters of "scene", so scene24 gives 24 and scene3 gives 3.
        int level = int.Parse(scene.Substring(5));
        // A win opens level + 1, for example 4LevelOpened after scene3; scene24 opens no next
        // level.
        Assert.Equal(win && level != 24 ? 1 : 0, PlayerPrefs.GetInt(level + 1 + "LevelOpened"));
        // Money starts at 0 here, so 1000 and 250 are the whole rewards for first and third place.
        if (scene == "scene3") Assert.Equal(win ? 1000 : 250, PlayerPrefs.GetInt("money"));
        if (scene == "scene3") Assert.Equal("00:00:00", PlayerPrefs.GetString("time_for_event3"));
    }

    [Fact]
    public void PauseStopsTimeContinueAppliesSoundAndQualityEndTheRaceLeaves()
    {
        var play = Race("scene2");
        // A touch at 640 100 during the countdown opens the pause menu.
        play.Run("frames 10", "touch 640 100", "frames 150");
        Assert.True(play.Drawn("label \"CONTINUE\"") && play.Drawn("label \"END THE RACE\""));
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0 the countdown's first number is still not drawn after 150 frames,
        // although it appears within 120 frames unpaused.
        Assert.False(play.Drawn("countdown.number1"));
        // These preferences change while the game is paused; CONTINUE then reads them, turning
        // sound 40 into 0.4 on the car and leaving the blur inactive at resolution 0.5.
        PlayerPrefs.SetFloat("sound_value", 40);
        PlayerPrefs.SetFloat("resolution", 0.5f);
        play.Run("touch 640 585", "frames 2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.4f, Car().sound_value);
        Assert.Equal(0, GameObject.Find("real_camera").GetComponent<speed_blur_s>().active);
        // The p key pauses the game again.
        play.Run("key p 1", "frames 8");
        Assert.Equal(0, Time.timeScale);
        play.Run("touch 640 660", "frames 2");
        Assert.Equal("scene_missions", Application.loadedLevelName);
    }
}
