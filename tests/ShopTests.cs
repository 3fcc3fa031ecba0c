/*
 * Drives the car shop through touches at fixed screen positions, with money preset through Play.
 * Tests compare the stat bar lines between cars and check the confirm message, the in-app panel
 * and the money and purchase preferences. app_store.Pay must be called before an in-app touch for
 * that purchase to add money.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// The right arrow, the buy button and the Yes of the confirm message; touch 742 494 is used as
    /// No.
    /// </summary>
    const string Right = "touch 1088 350", Buy = "touch 640 650", Yes = "touch 537 494";

    static Play Shop(int money) { var play = new Play("scene_shop", "eng", ("language", "eng"), ("money", money)); play.Run("frames 10"); return play; }
    /// <summary>
    /// First returns the first screen line with the bar's image_up texture, and comparing whole
    /// lines compares everything that line prints.
    /// </summary>
    static string Bar(Play play, string bar) { return play.Screen().First(l => l.Contains(bar + ".image_up")); }
    static void AskToBuy(Play play) { play.Run(Buy, "frames 10", Yes, "frames 5"); }

    [Fact]
    public void BrowsingChangesTheStatBars()
    {
        var play = Shop(0);
        string speed = Bar(play, "shop_speed"), hydraulics = Bar(play, "shop_hydraulics");
        // Two steps right, then two steps left with touch 192 350, return to the first car.
        play.Run(Right, "frames 3", Right, "frames 3");
        Assert.NotEqual(speed, Bar(play, "shop_speed"));
        Assert.NotEqual(hydraulics, Bar(play, "shop_hydraulics"));
        play.Run("touch 192 350", "frames 3", "touch 192 350", "frames 3");
        Assert.Equal(speed, Bar(play, "shop_speed"));
    }

    [Fact]
    public void BrowsedCarsShowTheirOwnUpgrades()
    {
        var plain = Shop(0);
        plain.Run(Right, "frames 3");
        string car1 = Bar(plain, "shop_speed");
        // An engine level on car 0 must leave car 1's speed bar as it is in the plain shop.
        var play = new Play("scene_shop", "eng", ("language", "eng"), ("lvl_engine0", 10));
        play.Run("frames 10", Right, "frames 3");
        Assert.Equal(car1, Bar(play, "shop_speed"));
    }

    [Fact]
    public void BuyingWithEnoughMoneyLetsTheRaceStart()
    {
        var play = Shop(20000);
        play.Run(Right, "frames 3");
        AskToBuy(play);
        // Car 1 costs 5000 here: 20000 becomes 15000, and car_number and CarBought both become 1.
        Assert.Equal(15000, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("car_number"));
        Assert.Equal(1, PlayerPrefs.GetInt("CarBought"));
        // touch 150 20 leaves the shop, and the start button then loads scene0.
        play.Run("touch 150 20", "frames 3", "tap button_start press", "frames 2");
        Assert.Equal("scene0", Application.loadedLevelName);
    }

    [Fact]
    public void AnsweringNoBuysNothing()
    {
        var play = Shop(20000);
        play.Run(Right, "frames 3", Buy, "frames 10", "touch 742 494", "frames 3");
        Assert.False(play.Drawn("message.back"));
        Assert.Equal(20000, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("CarBought"));
    }

    [Fact]
    public void BuyingWithoutMoneyOpensThePanel()
    {
        // 1000 is short of that 5000, so Yes opens the in-app panel and changes nothing.
        var play = Shop(1000);
        play.Run(Right, "frames 3");
        AskToBuy(play);
        Assert.True(play.Drawn("inapp_back.image"));
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("CarBought"));
    }

    /// <summary>
    /// touch 1210 650 opens the in-app panel without a purchase attempt.
    /// </summary>
    static Play Panel(int money) { var play = Shop(money); play.Run("touch 1210 650", "frames 10"); return play; }

    [Fact]
    public void TenThousandIsNotPaidByTheStore()
    {
        var play = Panel(1000);
        // Without app_store.Pay, two touches on the 10000 item leave money unchanged.
        play.Run("touch 496 370", "frames 10", "touch 496 370", "frames 3");
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void PaidPurchasesAddTheirMoney()
    {
        var play = Panel(1000);
        play.Run("touch 496 370", "frames 10");
        // After Pay the touch adds 10000 (1000 to 11000), and the 784 370 item adds 50000 more,
        // reaching 61000.
        app_store.Pay();
        play.Run("touch 496 370", "frames 3");
        Assert.Equal(11000, PlayerPrefs.GetInt("money"));
        app_store.Pay();
        play.Run("touch 784 370", "frames 3");
        Assert.Equal(61000, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void VideoShowsTheWaitScreen()
    {
        var play = Panel(0);
        play.Run("tap IAPScreenController ShowWaitReward", "frames 2");
        Assert.True(play.Drawn("ui image AdvScreen"));
        Assert.False(play.Drawn("inapp_back.image"));
    }
}
