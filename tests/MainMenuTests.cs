/*
 * Drives the main menu scene and checks start-up, sound switching, links, Play and the quit dialog
 * through printed lines, saved keys and what is shown. Start-up sets up ads, shows the banner,
 * keeps the screen awake and applies a saved mute.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void StartUpInitialisesAdsShowsTheBannerAndKeepsTheScreenAwake()
    {
        string printed = Launch("Main");
        Assert.Contains("admob: init ca-app-pub-0000000000000000/0000000000 ca-app-pub-0000000000000000/1111111111", printed);
        Assert.Contains("admob: banner Banner at BOTTOM_CENTER", printed);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.False(AudioListener.pause);
        Assert.True(Shown("SoundOn"));
    }

    [Fact]
    public void StartUpWithSavedMuteMutesAndHidesSoundOn()
    {
        Launch("Main");
        PlayerPrefs.SetInt("audio", 1);
        // Saving audio as 1 and reloading Main starts the menu with mute saved.
        Reload("Main");
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Shown("SoundOn"));
    }

    [Fact]
    public void PlayShowsLoadingAndTheVideoAdThenLoadsLevel1TwoSecondsLater()
    {
        // The video ad is printed at once, while Level1 loads only after two seconds.
        string printed = Launch("Main", "tap Play", "wait 1.9");
        Assert.True(Shown("Loading"));
        Assert.Contains("video ad shown", printed);
        Assert.DoesNotContain("Level1", printed);
        Assert.Contains("Level1", Do("wait 0.2"));
    }

    [Fact]
    public void SoundOnMutesAndSoundOffUnmutesAndARepeatedTapChangesNothing()
    {
        Launch("Main", "tap SoundOn");
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Shown("SoundOn"));
        // A tap on the hidden SoundOn makes the host print hidden or disabled, and a second
        // SoundOff leaves the state as the first one set it.
        Assert.Contains("hidden or disabled", Do("tap SoundOn"));

        Do("tap SoundOff", "tap SoundOff");
        Assert.Equal(0, PlayerPrefs.GetInt("audio"));
        Assert.False(AudioListener.pause);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("SoundOn"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        string printed = Launch("Main", "tap MoreGames", "tap Fb", "tap RateUs");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Games", printed);
        Assert.Contains("open https://www.facebook.com/samplepage", printed);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Apps", printed);
    }

    [Fact]
    public void EscapeShowsTheQuitDialogWhereNoHidesItAndYesQuits()
    {
        Launch("Main", "key Escape");
        Assert.True(Shown("QuitDialog"));
        Do("tap QuitNo");
        Assert.False(Shown("QuitDialog"));
        // A second Escape shows the dialog again, and QuitYes prints quit and sets the quit flag.
        Assert.Contains("quit", Do("key Escape", "tap QuitYes"));
        Assert.True(Application.quitRequested);
    }
}
