/*
 * Drives the main menu scene, scene_base, through Play. Each test builds a Play from a scene, a
 * language and starting PlayerPrefs, then feeds it text commands: frame counts, taps naming an
 * object and a member, touches at screen points, keys, and pause and resume. It then checks saved
 * prefs, lines that Play.Drawn finds on screen, audio sources and scene objects. Run also returns
 * a log of lines, and some tests search it for calls such as Application.Quit or OpenURL.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BaseTests
{
    /// <summary>
    /// Finds the named object anew on each call, so it reaches whatever object carries that name in
    /// the scene loaded now.
    /// </summary>
    static AudioSource Audio(string name) { return GameObject.Find(name).GetComponent<AudioSource>(); }

    [Fact]
    public void FirstLaunchPicksTheDeviceLanguage()
    {
        // A Play made with "rus" must save the language pref as rus and draw the Russian logo and
        // loading text; the parameterless Play that follows ends with eng and the English logo.
        var play = new Play("scene_base", "rus");
        play.Run("frames 2");
        Assert.Equal("rus", PlayerPrefs.GetString("language"));
        Assert.True(play.Drawn("ui image logo: Canvas.logoRUS"));
        Assert.True(play.Drawn("ui text LoadingText: \"Загрузка...\""));
        play = new Play();
        play.Run("frames 2");
        Assert.Equal("eng", PlayerPrefs.GetString("language"));
        Assert.True(play.Drawn("ui image logo: Canvas.logoEN"));
    }

    [Fact]
    public void MenuMusicPlaysAtMusicValueAndStaysOneAcrossLoads()
    {
        // music_value 40 must give the MenuMusic source a volume of 0.4, which is the saved value
        // divided by 100, checked to three decimals.
        var play = new Play("scene_base", "eng", ("music_value", 40f));
        play.Run("frames 2");
        AudioSource music = Audio("MenuMusic");
        Assert.True(music.isPlaying);
        Assert.Equal(0.4f, music.volume, 3);
        // After tapping play and three more frames, exactly one object is tagged MenuMusic, and it
        // is the very object found before, so the load neither duplicates nor replaces the music.
        play.Run("tap button_play press", "frames 3");
        Assert.Same(music.gameObject, Assert.Single(GameObject.FindGameObjectsWithTag("MenuMusic")));
    }

    [Fact]
    public void OptionsRowsChangeTheirValuesAndApplyCloses()
    {
        var play = new Play();
        // Once the options are open, control reads TILT and button_menu can no longer be found.
        play.Run("frames 5", "tap button_options press", "frames 15");
        Assert.True(play.Drawn("CONTROL: TILT"));
        Assert.Null(GameObject.Find("button_menu"));
        // The touch at 640, 220 turns control from TILT to BUTTONS; at this point sound and music
        // both still read OFF.
        play.Run("touch 640 220", "frames 2");
        Assert.True(play.Drawn("CONTROL: BUTTONS"));
        Assert.True(play.Drawn("SOUND: OFF") && play.Drawn("MUSIC: OFF"));
        // Together the three touches must bring sound and music from OFF to 10% and set graphic
        // quality to High, with screen_mode 1 and ResolutionCode 1. They must also give
        // music_controller a volume of 0.1, matching MUSIC: 10%.
        play.Run("touch 640 280", "frames 2", "touch 640 330", "frames 2", "touch 890 465", "frames 2");
        Assert.True(play.Drawn("SOUND: 10%"));
        Assert.True(play.Drawn("MUSIC: 10%"));
        Assert.True(play.Drawn("GRAPHIC QUALITY: High"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("screen_mode"));
        Assert.Equal(0.1f, Audio("music_controller").volume, 3);
        Assert.Equal(1, PlayerPrefs.GetInt("ResolutionCode"));
        // The touch at 640, 590 closes the options and leaves no object tagged tag_options.
        play.Run("touch 640 590", "frames 2");
        Assert.Empty(GameObject.FindGameObjectsWithTag("tag_options"));
    }

    [Fact]
    public void LanguageSwitchesOnGuiAndCanvas()
    {
        var play = new Play();
        // Choosing rus through the canvas button swaps both the normal and the pressed PlayButton
        // sprites at once, without a reload.
        play.Run("frames 6", "tap ChangeLanguageButton ChangeLanguage rus", "frames 1");
        Assert.True(play.Drawn("ui image PlayButton: PlayButton.rusSprite"));
        Assert.Equal("PlayButton.rusPressed", GameObject.Find("PlayButton").GetComponent<Button>().spriteState.pressedSprite.name);
        // After scene_base reloads, rus still shows in the canvas loading text and in the OnGUI
        // text. The touch at 150, 635 then switches back to eng, drawing the English label and
        // title texture.
        PlayerLoop.LoadScene("scene_base");
        play.Run("frames 6");
        Assert.True(play.Drawn("ui text LoadingText: \"Загрузка...\""));
        Assert.True(play.Drawn("Язык:"));
        play.Run("touch 150 635", "frames 2");
        Assert.Equal("eng", PlayerPrefs.GetString("language"));
        Assert.True(play.Drawn("label \"Language:\""));
        Assert.True(play.Drawn("base_menu_back.title_eng"));
    }

    [Fact]
    public void OnGuiLanguageChoiceOutlivesTheNextMenuLoad()
    {
        var play = new Play();
        // The touch at 50, 670 picks Russian on the OnGUI menu, and the pref must still read rus
        // after scene_base loads again, so loading does not replace a saved language.
        play.Run("frames 6", "touch 50 670", "frames 2");
        PlayerLoop.LoadScene("scene_base");
        play.Run("frames 2");
        Assert.Equal("rus", PlayerPrefs.GetString("language"));
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        // Tapping exit must write Application.Quit into the returned log and set
        // PlayerLoop.quitRequested.
        Assert.Contains("Application.Quit", new Play().Run("frames 2", "tap button_exit press"));
        Assert.True(PlayerLoop.quitRequested);
    }

    [Fact]
    public void LeaderboardKeepsAndShowsTheScore()
    {
        var play = new Play("scene_base", "eng", ("TotalScore", 1234));
        // The leaderboard log must list the TotalScore of 1234 as the entry ranked 1.
        var log = play.Run("frames 2", "tap button_leaderboard press");
        Assert.Contains(log, l => l.StartsWith("  1. ") && l.EndsWith(" 1234"));
    }

    [Fact]
    public void CheatByKeysAndByButton()
    {
        var play = new Play();
        // The keys s, d and F11 in turn give money 1000000 and event_open 25 and show the cheat
        // message. The touch at 640, 440 closes that message, and the touch at 1100, 600 activates
        // the cheat again from a button.
        play.Run("frames 6", "key s 2", "key d 2", "key f11 1", "frames 2");
        Assert.Equal(1000000, PlayerPrefs.GetInt("money"));
        Assert.Equal(25, PlayerPrefs.GetInt("event_open"));
        Assert.True(play.Drawn("Cheat is activated."));
        play.Run("frames 6", "touch 640 440", "frames 2");
        Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));
        play.Run("touch 1100 600", "frames 3");
        Assert.True(play.Drawn("Cheat is activated."));
    }

    [Fact]
    public void ResetClearsPrefsAndOnlineProgress()
    {
        var play = new Play("scene_base", "eng", ("money", 500), ("TotalScore", 99));
        // With the leaderboard open, the keys s then w must delete the money pref and show the
        // reset message. Showing the leaderboard again must no longer list the 99 that TotalScore
        // held.
        play.Run("frames 2", "tap button_leaderboard press", "key s 2", "key w 2", "frames 2");
        Assert.False(PlayerPrefs.HasKey("money"));
        Assert.True(play.Drawn("The game memory and online progress is clear"));
        Assert.DoesNotContain(play.Run("tap plugin_controller show_leaderboard"), l => l.Contains(" 99"));
    }

    // The day number is counted from year 1, so a gap across a month's end is its days, not the days of month apart.
    static int DaysAgo(int days) { return (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay) - days; }

    [Fact]
    public void DailyRewardShowsPanelThenHidesAndRateOpensStore()
    {
        // TodayDayNumber is three days back and money starts at 100: the daily reward adds 200,
        // giving 300, and the panel hides PlayButton until HidePanel. RateGame must log an OpenURL
        // to the store page.
        var play = new Play("scene_base", "eng", ("InitDate", 1), ("TodayDayNumber", DaysAgo(3)), ("money", 100));
        play.Run("frames 2");
        Assert.Equal(300, PlayerPrefs.GetInt("money"));
        Assert.True(play.Drawn("ui text RewardText: \"200$\\n(daily reward)\""));
        Assert.False(play.Drawn("PlayButton"));
        play.Run("tap RewardController HidePanel");
        Assert.False(play.Drawn("RewardText"));
        Assert.True(play.Drawn("PlayButton"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.galmetro.crime.vs.police", play.Run("tap RewardController RateGame"));
    }

    [Fact]
    public void WeeklyRewardAfterSevenDaysAndNoneTheSameDay()
    {
        // A day number seven days back pays the weekly 1000; money was unset, so it reads exactly
        // 1000. A day number of today pays nothing and draws no reward text.
        var play = new Play("scene_base", "eng", ("InitDate", 1), ("TodayDayNumber", DaysAgo(7)));
        play.Run("frames 2");
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
        Assert.True(play.Drawn("(weekly reward)"));
        play = new Play("scene_base", "eng", ("InitDate", 1), ("TodayDayNumber", DaysAgo(0)));
        play.Run("frames 2");
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        Assert.False(play.Drawn("RewardText"));
    }

    [Fact]
    public void ShareRewardPaysOncePerNetworkAfterFiveSecondsAway()
    {
        var play = new Play();
        // Pausing and resuming at once after an fb share pays nothing. The loop sleeps 5.1 real
        // seconds between pause and resume, so this test runs over ten seconds. The first pass
        // pays 500 for vk, and the second pays nothing more.
        play.Run("frames 2", "tap RewardController ShowShareReward fb", "pause", "resume");
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        for (int i = 0; i < 2; i++)
        {
            play.Run("tap RewardController ShowShareReward vk", "pause");
            System.Threading.Thread.Sleep(5100);
            play.Run("resume", "frames 1");
            Assert.Equal(500, PlayerPrefs.GetInt("money"));
        }
        Assert.True(play.Drawn("500$\\nGet your reward"));
        play.Run("tap RewardController HidePanel");
        // After HidePanel, the paid vk share shows its inactive image while the unpaid fb share
        // stays active.
        Assert.True(play.Drawn("ui image vk: vk.shareInactive"));
        Assert.True(play.Drawn("ui image fb: fb.shareActive"));
    }

    [Fact]
    public void RadioTalkStopsMenuMusicAndCopAnimates()
    {
        var play = new Play();
        // Talk started from a fresh menu stops MenuMusic and loads the talk clip. The Cop
        // animator's StopCarAnim is 1 after 100 frames and back to 0 after 50 more.
        play.Run("frames 2", "tap Radio PlayTalkSound");
        Assert.False(Audio("MenuMusic").isPlaying);
        Assert.Equal("Radio.talkSound", Audio("Radio").clip.name);
        Animator cop = GameObject.Find("Cop").GetComponent<Animator>();
        play.Run("frames 100");
        Assert.Equal(1, cop.GetInteger("StopCarAnim"));
        play.Run("frames 50");
        Assert.Equal(0, cop.GetInteger("StopCarAnim"));
    }

    [Fact]
    public void RadioSirenCyclesAndTalkToggles()
    {
        var play = new Play();
        // Two presses of the first siren leave its second clip loaded, and a third press stops the
        // radio. Talk started right after the second siren leaves MenuMusic playing, and a second
        // talk press stops the radio.
        play.Run("frames 2", "tap Radio PlayFirstSound", "tap Radio PlayFirstSound");
        Assert.Equal("Radio.firstSound2", Audio("Radio").clip.name);
        play.Run("tap Radio PlayFirstSound");
        Assert.False(Audio("Radio").isPlaying);
        play.Run("tap Radio PlaySecondSound", "tap Radio PlayTalkSound");
        Assert.Equal("Radio.talkSound", Audio("Radio").clip.name);
        Assert.True(Audio("MenuMusic").isPlaying);
        play.Run("tap Radio PlayTalkSound");
        Assert.False(Audio("Radio").isPlaying);
    }
}
