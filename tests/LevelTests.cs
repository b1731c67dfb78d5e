/*
 * Plays the driving level with taps, held buttons, trigger contacts, visibility changes and waits,
 * then checks saved keys, time scale, sound and what is shown. Held buttons write control values
 * to saved floats, and the car is the active object tagged Player, which the camera rig follows. A
 * hurdle, a ground contact or seven unseen seconds ends the run, and about two seconds later the
 * game-over dialog reports distance and earning. Pause stops time, sound and the level's timers,
 * and each end button loads its scene after its own wait.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Inactive objects are skipped, so this finds whichever of Car0 to Car2 is active.
    /// </summary>
    static Transform Car()
    {
        return GameObject.FindGameObjectWithTag("Player").transform;
    }

    [Fact]
    public void TheLevelStartsWithTheCarChosenAndBoughtInLevelSelection()
    {
        // Two Rights select car 2, and ten free-cash rounds give its 10000 price; Play opens the
        // buy dialog, Yes buys the car, and the second Play loads Level1 two seconds later.
        Launch("LevelSelection", "tap Right", "tap Right");
        for (int i = 0; i < 10; i++) Do("tap FreeCash", "tap WatchNow");
        PlayerPrefs.SetInt("audio", 1);
        string printed = Do("tap Play", "tap Yes", "tap Play", "wait 2.1");
        Assert.Contains("admob: interstitial loaded", printed);
        Assert.True(Shown("Car2"));
        Assert.False(Shown("Car0"));
        Assert.False(Shown("Car1"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("boost"));
        Assert.Equal(200, PlayerPrefs.GetInt("boostValue"));
        // GameEarning in the level takes the saved TotalEarning, checked by saving 700 and
        // reloading.
        PlayerPrefs.SetInt("TotalEarning", 700);
        Reload("Level1");
        Assert.Equal(700, PlayerPrefs.GetInt("GameEarning"));
        Do("tap Pause", "tap HelpOk");
        Assert.False(Shown("Help"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HoldButtonsWriteTheirKeysWhileHeldAndTheNeutralValueOnRelease()
    {
        Launch("Level1", "press Up");
        Assert.Equal(1, PlayerPrefs.GetFloat("Race"));
        // Down, pressed while Up is still held, overwrites Up's 1 with -1; each release writes 0.
        Do("press Down");
        Assert.Equal(-1, PlayerPrefs.GetFloat("Race"));
        Do("release Down", "release Up", "press Brake", "press Nitro", "press Right");
        Assert.Equal(0, PlayerPrefs.GetFloat("Race"));
        Assert.Equal(1, PlayerPrefs.GetFloat("Break"));
        Assert.Equal(1, PlayerPrefs.GetFloat("Boost"));
        Assert.Equal(1, PlayerPrefs.GetFloat("steer"));
        Do("release Brake", "release Nitro", "release Right");
        Assert.Equal(0, PlayerPrefs.GetFloat("Break"));
        Assert.Equal(0, PlayerPrefs.GetFloat("Boost"));
        Assert.Equal(0, PlayerPrefs.GetFloat("steer"));
    }

    [Fact]
    public void TheCarDrivesWithinItsYawAndLaneLimitsAndTheCameraRigFollows()
    {
        Launch("Level1", "press Up", "wait 2");
        Assert.True(Car().position.z > 15);
        Assert.True(GameObject.Find("CameraRig").transform.position.z > 5);
        Do("press Left", "wait 6");
        float yaw = Car().localEulerAngles.y;
        // Euler angles read from 0 to 360, so a 30-degree left turn reads 330; the bound allows
        // 0.01 for rounding.
        Assert.True(yaw >= 330 - 0.01f, "yaw " + yaw);
        Assert.InRange(Car().localPosition.x, -25.5f, -20);
    }

    [Fact]
    public void DistanceCountsTenPerSecondAndPauseFreezesItAndTheTimers()
    {
        Launch("Level1", "wait 3");
        // Distance is ten per second of level time, truncated, so 3.04 s shows 30 Meters.
        Assert.Equal("Distance: " + (int)(Time.timeSinceLevelLoad * 10) + " Meters", TextOf("Distance"));
        Assert.InRange(Time.timeSinceLevelLoad, 3, 3.1f);
        string distance = TextOf("Distance");
        // The hurdle starts the end timer, but five paused seconds do not run it out and two
        // resumed seconds do, so the timers stop while paused.
        Do("touch Car0 Hurdle", "tap Pause", "wait 5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(distance, TextOf("Distance"));
        Assert.False(Shown("GameOverDialog"));
        Do("tap Resume", "wait 2");
        Assert.True(Shown("GameOverDialog"));
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndShowsAReadyInterstitialOnce()
    {
        string printed = Launch("Level1", "tap Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PauseDialog"));
        Assert.True(AudioListener.pause);
        Assert.Contains("admob: interstitial shown", printed);
        // The interstitial is shown only on the first pause.
        Assert.DoesNotContain("interstitial shown", Do("tap Resume", "tap Pause"));
        Do("tap Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseDialog"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void ResumeFollowsTheSavedSoundSettingAfterMutingFromTheMenuOrThePauseDialog()
    {
        // SoundOn in the menu saves a mute that Resume in the level keeps; SoundOff and SoundOn in
        // the pause dialog change what Resume restores.
        Launch("Main", "tap SoundOn", "tap Play", "wait 2.1", "tap Pause", "tap Resume");
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
        Do("tap Pause", "tap SoundOff", "tap Resume");
        Assert.False(AudioListener.pause);
        Assert.Equal(1, AudioListener.volume);
        Do("tap Pause", "tap SoundOn", "tap Resume");
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
    }

    [Theory]
    [InlineData("touch Car0 Hurdle", 0)]
    [InlineData("touch Car0 Ground", 0)]
    [InlineData("visible Body off", 7)]
    public void AHurdleAGroundContactOrSevenSecondsUnseenEndTheRun(string contact, float unseen)
    {
        Launch("Level1", "press Up", "wait 1", contact, "wait " + unseen);
        // The 450 set after the run ends, but before the dialog, is the earning reported and saved
        // as TotalEarning.
        PlayerPrefs.SetInt("GameEarning", 450);
        string distance = TextOf("Distance");
        Do("wait 1");
        Assert.Equal(distance, TextOf("Distance"));
        Assert.False(Shown("ShootDownRight") || Shown("ShootUpRight") || Shown("ShootUpLeft") || Shown("ShootDownLeft"));
        Assert.True(GameObject.Find("CameraRig").GetComponent<AutoMoveAndRotate>().enabled);
        Assert.True(Shown("Car0"));
        // The car stays for one second after the end and is gone after two, when the dialog
        // appears.
        Do("wait 1");
        Assert.False(Shown("Car0"));
        Assert.True(Shown("GameOverDialog"));
        Assert.Equal(distance, TextOf("DistanceResult"));
        Assert.Equal("450", TextOf("EarningResult"));
        Assert.Equal(450, PlayerPrefs.GetInt("TotalEarning"));
    }

    [Fact]
    public void BeingSeenAgainCancelsTheUnseenEndAndTheRunEndsOnce()
    {
        // Being seen again after six unseen seconds cancels the seven-second end, so the run is
        // still going at nine; two ground contacts then print rollover only once.
        Launch("Level1", "visible Body off", "wait 6", "visible Body on", "wait 3");
        Assert.True(Shown("ShootDownRight"));
        string printed = Do("touch Car0 Ground", "touch Car0 Ground", "wait 2.1");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(printed, "rollover"));
        Assert.True(Shown("GameOverDialog"));
    }

    [Fact]
    public void TheCameraRigEnteringAPatchingTriggerMovesItsRoadForward()
    {
        // A hurdle entering the trigger leaves the road at 100; the camera rig moves it 200
        // forward.
        Launch("Level1", "touch RoadTrigger Hurdle");
        Assert.Equal(100, GameObject.Find("Road").transform.position.z);
        Do("touch RoadTrigger CameraRig");
        Assert.Equal(300, GameObject.Find("Road").transform.position.z);
    }

    [Theory]
    [InlineData("touch Car0 Hurdle", "Replay", 2, "Level1")]
    [InlineData("tap Pause", "ReplayPause", 2, "Level1")]
    [InlineData("tap Pause", "Menu", 2, "Main")]
    [InlineData("touch Car0 Hurdle", "Next", 3, "Level1")]
    [InlineData("touch Car0 Hurdle", "LvlSel", 3, "LevelSelection")]
    public void AfterTheRunEachButtonShowsLoadingAndLoadsItsSceneAfterItsWait(string end, string button, float seconds, string scene)
    {
        Launch("Level1", end, "wait 2.1", "tap " + button);
        Assert.True(Shown("Loading"));
        Assert.Equal(1, Time.timeScale);
        // Nothing loads just before the button's wait ends, and 0.2 s more passes it; only Next
        // sets CurentLevels to 1.
        Assert.DoesNotContain("load scene", Do("wait " + (seconds - 0.1f)));
        Assert.Contains("load scene " + scene, Do("wait 0.2"));
        Assert.Equal(button == "Next" ? 1 : 0, PlayerPrefs.GetInt("CurentLevels"));
    }

    [Fact]
    public void EveryThirdReplayShowsTheVideoAdAndTheOthersAReadyInterstitial()
    {
        Launch("Level1");
        for (int run = 1; run <= 3; run++)
        {
            string printed = Do("touch Car0 Hurdle", "wait 2.1", "tap Replay", "wait 2.1");
            // The first two replays show the ready interstitial, the third shows the video ad, and
            // LevelAdds is back at 0 afterwards.
            Assert.Equal(run < 3, printed.Contains("admob: interstitial shown"));
            Assert.Equal(run == 3, printed.Contains("video ad shown"));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("LevelAdds"));
    }
}
