/*
 * Opens scene_garage with car 2 and a chosen amount of money, taps the engine ring and answers the
 * upgrade question by touching its buttons. It then checks money, the saved level pref, the drawn
 * ring and bars, and the inapp panel. Bars are compared as whole screen lines, so any change in
 * how a bar is drawn counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests
{
    // Car 2 (placeholder price 700); the engine ring is tapped at its centre, YES/NO/OK of the message below.
    static Play Garage(int money, params (string, object)[] more)
    {
        var play = new Play("scene_garage", "eng", new (string, object)[] { ("language", "eng"), ("money", money), ("car_number", 2) }.Concat(more).ToArray());
        play.Run("frames 10");
        return play;
    }
    /// <summary>
    /// Throws if no screen line holds the bar's image_up name, since First finds nothing.
    /// </summary>
    static string Bar(Play play, string bar) { return play.Screen().First(l => l.Contains(bar + ".image_up")); }

    [Fact]
    public void UpgradeWithEnoughMoneyPaysAndRaisesLevelRingAndBar()
    {
        var play = Garage(5000);
        string bar = Bar(play, "scaler_speed");
        play.Run("touch 402 633", "frames 10");
        Assert.True(play.Drawn("ENGINE\\nBuy this upgrade?"));
        Assert.True(play.Drawn("info_drawer.engine"));
        // YES at 537, 494 pays 700, taking 5000 to 4300, and raises lvl_engine2 to 1. It shows
        // ring scale 1 and changes the speed bar too, with no error counted.
        play.Run("touch 537 494", "frames 5");
        Assert.Equal(4300, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvl_engine2"));
        Assert.True(play.Drawn("label \"$4300\""));
        Assert.True(play.Drawn("scaler_engine.scales1 "));
        Assert.NotEqual(bar, Bar(play, "scaler_speed"));
        Assert.Equal(0, PlayerLoop.errorCount);
        // Loading scene0 must give the race car the engine level saved in the garage.
        PlayerLoop.LoadScene("scene0");
        play.Run("frames 2");
        Assert.Equal(1, GameObject.Find("player_car").GetComponent<player_car_s>().lvl_engine);
    }

    [Fact]
    public void AnsweringNoChangesNothing()
    {
        var play = Garage(5000);
        // NO at 740, 494 closes the message and leaves money and level untouched.
        play.Run("touch 402 633", "frames 10", "touch 740 494", "frames 5");
        Assert.False(play.Drawn("message.back"));
        Assert.Equal(5000, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("lvl_engine2"));
    }

    [Fact]
    public void WithoutEnoughMoneyInappOpensAndScalersHideUntilCancel()
    {
        var play = Garage(100);
        // With 100, below the price of 700, YES opens the inapp panel and hides every scaler
        // without paying. The touch at 932, 198 closes it and brings back the ring, the speed bar
        // and the donate button.
        play.Run("touch 402 633", "frames 10", "touch 537 494", "frames 10");
        Assert.True(play.Drawn("inapp_back.image"));
        Assert.False(play.Drawn("scaler_engine.") || play.Drawn("scaler_speed."));
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
        play.Run("touch 932 198", "frames 2");
        Assert.False(play.Drawn("inapp_back.image"));
        Assert.True(play.Drawn("scaler_engine.scales0 ") && play.Drawn("scaler_speed.image_up") && play.Drawn("donate_button.button_image"));
    }

    [Fact]
    public void ItemAtLevelTenSaysMaximum()
    {
        // At level 10, YES shows the maximum message and neither pays nor raises the level.
        var play = Garage(5000, ("lvl_engine2", 10));
        play.Run("touch 402 633", "frames 10", "touch 537 494", "frames 5");
        Assert.True(play.Drawn("YOU HAVE MAXIMUM UPGRADE!"));
        Assert.Equal(5000, PlayerPrefs.GetInt("money"));
        Assert.Equal(10, PlayerPrefs.GetInt("lvl_engine2"));
    }

    [Fact]
    public void ArmorHydraulicsAndTiresRaiseTheirBarsFromTheSavedLevel()
    {
        var play = Garage(5000, ("lvl_armor2", 3), ("lvl_hydra2", 3), ("lvl_tire2", 3));
        var before = new[] { "scaler_defense", "scaler_hydraulics", "scaler_friction" }.Select(b => Bar(play, b)).ToArray();
        // Sending message_result yes straight to each scaler must find a receiver. From level 3,
        // each bar must change and match the bar a fresh garage draws for level 4.
        var log = play.Run("tap scaler_armor message_result yes", "tap scaler_hydra message_result yes", "tap scaler_tire message_result yes", "frames 2");
        Assert.DoesNotContain(log, l => l.Contains("no receiver"));
        Assert.Equal(4, PlayerPrefs.GetInt("lvl_tire2"));
        var after = new[] { "scaler_defense", "scaler_hydraulics", "scaler_friction" }.Select(b => Bar(play, b)).ToArray();
        var fresh = Garage(5000, ("lvl_armor2", 4), ("lvl_hydra2", 4), ("lvl_tire2", 4));
        for (int i = 0; i < 3; i++) { Assert.NotEqual(before[i], after[i]); Assert.Equal(after[i], Bar(fresh, new[] { "scaler_defense", "scaler_hydraulics", "scaler_friction" }[i])); }
    }
}
