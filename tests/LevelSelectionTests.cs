/*
 * Drives the car selection scene with typed taps, presses and waits, then checks what is shown,
 * which buttons can be pressed, and the saved values. The Left and Right arrows step through Car0
 * to Car2 with one car active at a time, and holding one arrow disables the other until it is
 * released. Each car card lights stat bars and shows a price or Owned. A locked car opens a buy
 * dialog or a no-money dialog depending on TotalEarning, and Play and Back load their scene two
 * seconds later.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
    /// <summary>
    /// Counts the direct children of the named object whose own active flag is set; those children
    /// are the lit stat bars.
    /// </summary>
    static int ActiveBars(string name)
    {
        Transform bars = GameObject.Find(name).transform;
        int count = 0;
        for (int i = 0; i < bars.childCount; i++) if (bars.GetChild(i).gameObject.activeSelf) count++;
        return count;
    }

    [Fact]
    public void ArrowsSwitchTheOneActiveCarAndDisableTheArrowAtEitherEnd()
    {
        Launch("LevelSelection");
        // The list starts on Car0, so Left starts disabled, and Right is disabled once Car2 is
        // reached.
        Assert.False(Interactable("Left"));
        Do("tap Right");
        Assert.True(Shown("Car1"));
        Assert.False(Shown("Car0"));
        Assert.True(Interactable("Left"));
        Do("tap Right");
        Assert.True(Shown("Car2"));
        Assert.False(Shown("Car1"));
        Assert.False(Interactable("Right"));
        Do("tap Left", "tap Left");
        Assert.True(Shown("Car0"));
        Assert.False(Shown("Car1"));
        Assert.False(Interactable("Left"));
    }

    [Fact]
    public void HoldingOneArrowDisablesTheOtherAndReleasingItEnablesItAgain()
    {
        Launch("LevelSelection", "tap Right", "press Left");
        Assert.False(Interactable("Right"));
        Do("release Left");
        Assert.True(Interactable("Right"));
        Do("press Right");
        Assert.False(Interactable("Left"));
        Do("release Right");
        Assert.True(Interactable("Left"));
    }

    [Fact]
    public void AnArrowReEnabledAtTheEndOfTheListMovesNoFurther()
    {
        // Pressing and releasing Right without a tap leaves Car0 selected but enables Left again;
        // tapping Left must not step below Car0, and the next line checks the same at Car2.
        Launch("LevelSelection", "press Right", "release Right", "tap Left");
        Assert.True(Shown("Car0"));
        Do("tap Right", "tap Right", "press Left", "release Left", "tap Right");
        Assert.True(Shown("Car2"));
    }

    [Fact]
    public void TheCarCardLightsItsStatBarsAndShowsItsPriceOrOwned()
    {
        Launch("LevelSelection");
        // Car0 has 3 power, 4 weight and 2 stability bars and is owned from the start; Car1 has 4
        // power bars and costs 5000.
        Assert.Equal(3, ActiveBars("Power"));
        Assert.Equal(4, ActiveBars("Weight"));
        Assert.Equal(2, ActiveBars("Stability"));
        Assert.Equal("Owned", TextOf("Price"));
        Assert.False(Shown("Lock"));
        Assert.False(Interactable("Buy"));
        Do("tap Right");
        Assert.Equal(4, ActiveBars("Power"));
        Assert.Equal("$5000", TextOf("Price"));
        Assert.True(Shown("Lock"));
        Assert.True(Interactable("Buy"));
    }

    [Fact]
    public void PlayOnAnOwnedCarSavesItAndLoadsLevel1TwoSecondsLater()
    {
        Launch("LevelSelection");
        // Marking car1 as owned before Play makes Play go straight to loading instead of opening a
        // dialog.
        PlayerPrefs.SetInt("car1", 1);
        string printed = Do("tap Right", "tap Play", "wait 1.9");
        Assert.True(Shown("Loading"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectedcar"));
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
        // 1.9 s after Play nothing about Level1 has been printed; 0.2 s more passes the two-second
        // mark.
        Assert.DoesNotContain("Level1", printed);
        Assert.Contains("Level1", Do("wait 0.2"));
    }

    [Fact]
    public void BuyingTakesThePriceOnceAndOwnsTheCar()
    {
        Launch("LevelSelection", "tap Right");
        // Each FreeCash then WatchNow adds 1000, so five rounds give exactly the 5000 price and
        // the purchase leaves 0.
        for (int i = 0; i < 5; i++) Do("tap FreeCash", "tap WatchNow");
        Do("tap Play");
        Assert.True(Shown("BuyDialog"));
        Do("tap Yes");
        Assert.False(Shown("BuyDialog"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal("Owned", TextOf("Price"));
        Assert.False(Shown("Lock"));
        Assert.Contains("hidden or disabled", Do("tap Buy"));
        Do("tap Play");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalEarning"));
        Assert.True(Shown("Loading"));
    }

    [Theory]
    [InlineData(1, 4999, "Play", "NoMoneyDialog")]
    [InlineData(1, 5000, "Buy", "BuyDialog")]
    [InlineData(2, 9999, "Buy", "NoMoneyDialog")]
    [InlineData(2, 10000, "Play", "BuyDialog")]
    public void ALockedCarOpensTheBuyDialogOnlyWhenTheEarningCoversItsPrice(int car, int earning, string button, string dialog)
    {
        // Earning equal to the price is enough: 5000 for car 1 and 10000 for car 2 open the buy
        // dialog, and one less opens the no-money dialog, whether Play or Buy is tapped; closing
        // either dialog leaves TotalEarning unchanged.
        Launch("LevelSelection");
        PlayerPrefs.SetInt("TotalEarning", earning);
        for (int i = 0; i < car; i++) Do("tap Right");
        Do("tap " + button);
        Assert.True(Shown(dialog));
        Assert.False(Shown(dialog == "BuyDialog" ? "NoMoneyDialog" : "BuyDialog"));
        Do("tap " + (dialog == "BuyDialog" ? "No" : "Ok"));
        Assert.False(Shown(dialog));
        Assert.Equal(earning, PlayerPrefs.GetInt("TotalEarning"));
    }

    [Fact]
    public void FreeCashAddsAThousandShownAtOnceAndTheCrossCloses()
    {
        Launch("LevelSelection", "tap FreeCash");
        Assert.True(Shown("FreeCashDialog"));
        Do("tap WatchNow");
        Assert.False(Shown("FreeCashDialog"));
        // The added thousand shows in YouHave at once, and closing with Cross adds nothing.
        Assert.Equal("$1000", TextOf("YouHave"));
        Do("tap FreeCash", "tap Cross");
        Assert.False(Shown("FreeCashDialog"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalEarning"));
    }

    [Theory]
    [InlineData("tap Back")]
    [InlineData("key Escape")]
    public void BackOrEscapeShowsLoadingAndLoadsMainTwoSecondsLater(string line)
    {
        string printed = Launch("LevelSelection", line, "wait 1.9");
        Assert.True(Shown("Loading"));
        Assert.DoesNotContain("load scene Main", printed);
        Assert.Contains("load scene Main", Do("wait 0.2"));
    }
}
