/*
 * Drives Level1 through scripted touch, tap and wait commands and checks how zombies attach to the
 * car, pull it, take shots and hurdle hits, die, respawn and are cleared by a boost. The helpers
 * find scene objects by name plus a point suffix, so "PRR" gives both ZombiePRR and HitPRR. Each
 * test then reads component state, PlayerPrefs and the printed log that Launch and Do return. The
 * timing assertions rely on the waits adding up exactly.
 */
using UnityEngine;
using Xunit;

public class ZombieTests : GameTest
{
    /// <summary>
    /// The lookup runs on every call, so after a respawn it finds the replacement rather than the
    /// dead instance.
    /// </summary>
    static Transform Zombie(string point)
    {
        return GameObject.Find("Zombie" + point).transform;
    }

    static ZombieHitDetection Hit(string point)
    {
        return GameObject.Find("Hit" + point).GetComponent<ZombieHitDetection>();
    }

    static Rigidbody Body()
    {
        return GameObject.Find("Car0").GetComponent<Rigidbody>();
    }

    static float AntiRoll()
    {
        return GameObject.Find("Car0").GetComponent<EVP.VehicleController>().antiRoll;
    }

    [Fact]
    public void ACarEnteringItsTriggerMakesTheZombieRunToItsPointAndAttach()
    {
        string printed = Launch("Level1", "touch ZombiePRR Body", "wait 2");
        Assert.Equal("PRR", Zombie("PRR").parent.name);
        Assert.Equal("AttachIdle", Zombie("PRR").GetComponent<Animation>().playing);
        Assert.Contains("sound ZombiePRR: attach", printed);
        Assert.True(Shown("HealthFrame"));
        Assert.True(GameObject.Find("ShootDownRight").transform.GetChild(0).gameObject.activeSelf);
        // Once the zombie has attached, a second touch prints "no contact", so its trigger no
        // longer reacts to the car.
        Assert.Contains("no contact", Do("touch ZombiePRR Body"));
    }

    [Fact]
    public void OnlyThePickedPairPullsAlongItsPointsRightAxisAndAntiRollComesBackAfterASecond()
    {
        // Two zombies attach, but only PRR is expected to pull. Velocity is still zero at 2.8
        // seconds and reaches 5 along x at 3.0 seconds, while PFL keeps idling.
        Launch("Level1", "touch ZombiePRR Body", "touch ZombiePFL Body", "wait 2.8");
        Assert.Equal(0, Body().velocity.x);
        Do("wait 0.2");
        Assert.Equal(5, Body().velocity.x, 3);
        Assert.Equal("Attach", Zombie("PRR").GetComponent<Animation>().playing);
        Assert.Equal("AttachIdle", Zombie("PFL").GetComponent<Animation>().playing);
        // Anti-roll is zero during the pull and 0.5 one second later. Two seconds after that, both
        // the pull velocity and anti-roll are back to zero.
        Assert.Equal(0, AntiRoll());
        Do("wait 1");
        Assert.Equal(0.5f, AntiRoll());
        Do("wait 2");
        Assert.Equal(0, Body().velocity.x, 3);
        Assert.Equal(0, AntiRoll());
    }

    [Fact]
    public void AShotFlashesAMuzzleAndHitsTheZombieOnItsPointWithOneCooldownForAllFour()
    {
        Launch("Level1", "touch ZombiePRR Body", "wait 2");
        string printed = Do("tap ShootDownRight", "tap ShootUpLeft");
        // Both taps fall within the shared cooldown, so the log holds a single "shot". The bar
        // follows health over 100: 100 minus 20 leaves 80, which gives a scale of 0.8.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(printed, "shot"));
        Assert.Contains("sound ZombiePRR: hit", printed);
        Assert.True(Shown("MuzzleRight"));
        Assert.Equal(80, Hit("PRR").zombieHealth);
        Assert.Equal(0.8f, GameObject.Find("Bar").transform.localScale.x, 3);
        Assert.True(Shown("Blood(Clone)"));
        Do("wait 0.2");
        Assert.False(Shown("MuzzleRight"));
        // The left gun fires 1.5 seconds after the first shot (0.2 plus 1.3), yet PRR stays at 80
        // health because that shot belongs to another point.
        Do("wait 1.3", "tap ShootUpLeft");
        Assert.True(Shown("MuzzleLeft"));
        Assert.Equal(80, Hit("PRR").zombieHealth);
    }

    [Fact]
    public void AtNoHealthTheZombieDiesOnceAndItsReplacementComesFiveSecondsLater()
    {
        Launch("Level1", "touch ZombiePRR Body", "wait 2");
        ZombieHitDetection hit = Hit("PRR");
        // With health at 30, the first shot leaves 10, a bar of 0.1, and the second shot kills.
        hit.zombieHealth = 30;
        Do("tap ShootDownRight", "wait 1.5");
        Assert.Equal(0.1f, GameObject.Find("Bar").transform.localScale.x, 3);
        Transform dead = Zombie("PRR");
        Do("tap ShootDownRight");
        Assert.Equal(0, dead.GetChild(3).GetChild(0).GetChild(0).localScale.x);
        Assert.Equal("fallBack", dead.GetComponent<Animation>().playing);
        Assert.Null(dead.parent);
        Assert.False(dead.GetChild(3).gameObject.activeSelf);
        Assert.False(GameObject.Find("ShootDownRight").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("GameEarning"));
        // A repeated DeathZombie call must not pay the 100 earning a second time.
        hit.DeathZombie();
        Assert.Equal(100, PlayerPrefs.GetInt("GameEarning"));
        // The replacement spawns between 4.9 and 5.1 seconds after the death. At that point
        // exactly one ZombiePRR exists and the dead one is gone from Engine.objects.
        Do("wait 4.9");
        Assert.Same(dead, Zombie("PRR"));
        Do("wait 0.2");
        Assert.NotSame(dead, Zombie("PRR"));
        Assert.Single(Engine.objects.FindAll(o => o.name == "ZombiePRR"));
        Assert.DoesNotContain(dead.gameObject, Engine.objects);
    }

    [Fact]
    public void AHurdleHitsAZombieAtMostEveryHalfSecondAndTheCarsColliderKillsIt()
    {
        // The immediate second hurdle touch is ignored, so health drops only from 100 to 80. After
        // 0.5 seconds a third touch lands and brings it to 60.
        Launch("Level1", "touch HitPFR Hurdle", "touch HitPFR Hurdle");
        Assert.Equal(80, Hit("PFR").zombieHealth);
        Do("wait 0.5", "touch HitPFR Hurdle");
        Assert.Equal(60, Hit("PFR").zombieHealth);
        Do("touch HitPFR Body");
        Assert.Equal("fallBack", Zombie("PFR").GetComponent<Animation>().playing);
        Assert.Equal(100, PlayerPrefs.GetInt("GameEarning"));
    }

    [Fact]
    public void BoostIsOnlyForACoveredPriceThenDoublesItAndKillsEveryAttachedZombie()
    {
        // With no earning the Yes button is disabled at a price of 200. After earning is set to
        // 250, Yes leaves earning unchanged, doubles boostValue to 400 and knocks down both
        // attached zombies.
        Launch("Level1", "tap Boost");
        Assert.True(Shown("BoostDialog"));
        Assert.False(Interactable("Yes"));
        Assert.Equal("Boost for: 200", TextOf("BoostPrice"));
        Do("tap No");
        Assert.False(Shown("BoostDialog"));
        PlayerPrefs.SetInt("GameEarning", 250);
        Do("touch ZombiePRR Body", "touch ZombiePFL Body", "wait 2", "tap Boost");
        Assert.Equal("Your Curent In Game Earning is: 250", TextOf("BoostEarning"));
        Assert.Contains("sound UITrigger: boostloop", Do("tap Yes"));
        Assert.Equal(250, PlayerPrefs.GetInt("GameEarning"));
        Assert.Equal(400, PlayerPrefs.GetInt("boostValue"));
        Assert.Equal("fallBack", Zombie("PRR").GetComponent<Animation>().playing);
        Assert.Equal("fallBack", Zombie("PFL").GetComponent<Animation>().playing);
        Assert.True(Shown("BoostWave"));
        Do("wait 6", "tap Boost");
        Assert.False(Shown("BoostWave"));
        Assert.Equal("Boost for: 400", TextOf("BoostPrice"));
    }
}
