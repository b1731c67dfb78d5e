// The scenes of the build, laid out as the inspector would set them.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    /// <summary>
    /// Every object in the scenes is built here. Passing active false also hides each child added
    /// under it later, through activeInHierarchy. A null parent leaves the object at the root.
    /// </summary>
    static GameObject Add(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static Button Tap(string name, GameObject parent, Action onClick)
    {
        // The button sits on a new object of its own. Its onClick is the plain delegate that
        // Host's tap invokes.
        Button button = Add(name, parent).AddComponent<Button>();
        button.onClick = onClick;
        // The Button is returned so callers can keep its transform, set interactable, or hang a
        // hold on its object.
        return button;
    }

    static void Hold(GameObject go, Action down, Action up)
    {
        // The hold goes on an existing object, and Host's press and release call down and up.
        // Objects given only a hold have no Button, so tap refuses them.
        EventTrigger hold = go.AddComponent<EventTrigger>();
        hold.pointerDown = down;
        hold.pointerUp = up;
    }

    static Transform Bars(string name)
    {
        GameObject bars = Add(name);
        // This builds a root such as Power with children Power1 to Power5.
        for (int i = 1; i <= 5; i++) Add(name + i, bars);
        return bars.transform;
    }

    public static void MainScene()
    {
        Add("AdMob").AddComponent<AdmobInit>();
        Menu menu = Add("Menu").AddComponent<Menu>();
        Tap("Play", null, menu.Play);
        Tap("MoreGames", null, menu.MoreGames);
        // Only the SoundOn button's transform is handed to Menu; SoundOff is reachable only by its
        // tap.
        menu.soundOn = Tap("SoundOn", null, menu.SoundOn).transform;
        Tap("SoundOff", null, menu.SoundOff);
        Tap("Fb", null, menu.Fb);
        Tap("RateUs", null, menu.RateUs);
        // The quit dialog starts inactive, so QuitYes and QuitNo are refused by tap until a script
        // shows it.
        GameObject quit = Add("QuitDialog", null, false);
        Tap("QuitYes", quit, menu.QuitYes);
        Tap("QuitNo", quit, menu.QuitNo);
        menu.quit = quit.transform;
        // Loading starts hidden and is kept by Menu through its transform.
        menu.loading = Add("Loading", null, false).transform;
    }

    public static void LevelSelection()
    {
        VehicleSelection selection = Add("Selection").AddComponent<VehicleSelection>();
        GameObject cars = Add("Cars");
        // All three cars share these three bar groups, one Price text, one Lock and one Buy
        // button.
        Transform power = Bars("Power"), weight = Bars("Weight"), stability = Bars("Stability");
        Text price = Add("Price").AddComponent<Text>();
        GameObject lockImage = Add("Lock");
        Button buy = Tap("Buy", null, selection.BuyDailog);
        for (int i = 0; i < 3; i++)
        {
            // Only Car0 starts active. The loop gives prices 0, 5000 and 10000, power 3, 4 and 5,
            // weight 4, 3 and 2, and stability 2, 3 and 4.
            CarSpecs specs = Add("Car" + i, cars, i == 0).AddComponent<CarSpecs>();
            specs.carNumb = i;
            specs.priceValue = 5000 * i;
            specs.powerValue = 3 + i;
            specs.weightValue = 4 - i;
            specs.stabilityValue = 2 + i;
            specs.power = power;
            specs.weight = weight;
            specs.stability = stability;
            specs.price = price;
            specs.lockImage = lockImage.transform;
            specs.buyButton = buy;
        }
        Button left = Tap("Left", null, selection.LeftButton);
        // Left starts non-interactable, so tapping it fails until a script enables it. Pressing it
        // still works, because press checks only activity.
        left.interactable = false;
        Hold(left.gameObject, selection.PDLeft, selection.PULeft);
        // Right is both a tap button and a hold button, just as Left is.
        Button right = Tap("Right", null, selection.rightButton);
        Hold(right.gameObject, selection.PDRight, selection.PURight);
        Tap("Play", null, selection.G0);
        GameObject buyDialog = Add("BuyDialog", null, false);
        Tap("Yes", buyDialog, selection.BuyYes);
        Tap("No", buyDialog, selection.BuyNo);
        GameObject noMoneyDialog = Add("NoMoneyDialog", null, false);
        // The NoMoneyDialog's Ok runs the same BuyNo handler as the BuyDialog's No.
        Tap("Ok", noMoneyDialog, selection.BuyNo);
        Tap("FreeCash", null, selection.freeCash);
        GameObject freeCashDialog = Add("FreeCashDialog", null, false);
        Tap("WatchNow", freeCashDialog, selection.freeCashWatchNow);
        Tap("Cross", freeCashDialog, selection.freeCashCross);
        Tap("Back", null, selection.BackButton);
        selection.youHave = Add("YouHave").AddComponent<Text>();
        selection.loading = Add("Loading", null, false).transform;
        // The selection keeps the same Price text and Lock object that every CarSpecs points to.
        selection.price = price;
        selection.left = left.transform;
        selection.right = right.transform;
        selection.cars = cars.transform;
        selection.buyDailog = buyDialog.transform;
        selection.noMoneyDailog = noMoneyDialog.transform;
        selection.lockImage = lockImage.transform;
        selection.freeCashDailog = freeCashDialog.transform;
        selection.buyButton = buy;
    }

    /// <summary>
    /// A car: the vehicle controller acts before the clamp; children Body, MuzzleRight, MuzzleLeft, Points, Sounds.
    /// </summary>
    static ClampCar Car(string name, GameObject holder)
    {
        // Each car starts inactive with tag Player. Components are added in this order because the
        // Engine calls scripts in component order. VehicleController's FixedUpdate therefore runs
        // before ClampCar's each frame.
        GameObject car = Add(name, holder, false, "Player");
        car.AddComponent<EVP.VehicleController>();
        ClampCar clamp = car.AddComponent<ClampCar>();
        clamp.smoothValue = 2;
        clamp.rollOverSound = new AudioClip("rollover");
        car.AddComponent<Rigidbody>();
        // The car's own AudioSource carries the crash clip. Engine and skid sounds sit on the
        // Sounds children.
        car.AddComponent<AudioSource>().clip = new AudioClip("crash");
        car.AddComponent<EVP.RigidbodyPause>();
        car.AddComponent<BoxCollider>();
        // Body has its own collider, tagged playerCollider, beside the car's root collider.
        GameObject body = Add("Body", car, true, "playerCollider");
        body.AddComponent<BoxCollider>();
        body.AddComponent<MeshRenderer>();
        body.AddComponent<Check>();
        // Both muzzles start hidden.
        Add("MuzzleRight", car, false);
        Add("MuzzleLeft", car, false);
        GameObject points = Add("Points", car);
        foreach (string point in new[] { "PRR", "PFR", "PFL", "PRL" })
        {
            Transform t = Add(point, points).transform;
            // The second letter picks front or rear, and the third picks right or left. PRR sits
            // at (1, 1, -1.5), and PFL sits at (-1, 1, 1.5), turned 180 degrees about y.
            t.localPosition = new Vector3(point[2] == 'R' ? 1 : -1, 1, point[1] == 'F' ? 1.5f : -1.5f);
            if (point[2] == 'L') t.localRotation = Quaternion.Euler(0, 180, 0);
        }
        GameObject sounds = Add("Sounds", car);
        Add("EngineSound", sounds).AddComponent<AudioSource>();
        Add("SkidSound", sounds).AddComponent<AudioSource>();
        return clamp;
    }

    /// <summary>
    /// A zombie by the road for its attach point: children Model, Shadow, Hit, HealthBar with its bar two levels down.
    /// </summary>
    static GameObject Zombie(string name, string point, Transform blood, bool active)
    {
        GameObject zombie = Add(name, null, active);
        // This uses the same letter code as the car points. ZombiePFR starts at (4, 0, 14) and
        // ZombiePRL at (-4, 0, 10).
        zombie.transform.localPosition = new Vector3(point[2] == 'R' ? 4 : -4, 0, point[1] == 'F' ? 14 : 10);
        JumpingZombies jumping = zombie.AddComponent<JumpingZombies>();
        // The zombie's target name equals the car point name, such as PFR.
        jumping.targetName = point;
        jumping.speed = 15;
        jumping.stregth = 5;
        jumping.zombieAttachSound = new AudioClip("attach");
        zombie.AddComponent<Animation>();
        zombie.AddComponent<AudioSource>();
        // The root's box is a trigger, so a touch with any collider sends OnTriggerEnter to both
        // sides.
        zombie.AddComponent<BoxCollider>().isTrigger = true;
        Add("Model", zombie);
        Add("Shadow", zombie);
        // The Hit object must be the third child, after Model and Shadow, because Level reaches it
        // with GetChild(2). Reordering these Adds would break that lookup.
        GameObject hit = Add("Hit" + point, zombie);
        ZombieHitDetection detection = hit.AddComponent<ZombieHitDetection>();
        detection.zombieHealth = 100;
        detection.hitSound = new AudioClip("death");
        detection.hitSoundHurdle = new AudioClip("hit");
        detection.bloodEffect = blood;
        hit.AddComponent<BoxCollider>().isTrigger = true;
        // This builds the chain HealthBar, then a hidden HealthFrame, then Bar, so Bar stays
        // hidden until HealthFrame is shown.
        Add("Bar", Add("HealthFrame", Add("HealthBar", zombie), false));
        return zombie;
    }

    public static void Level()
    {
        GameObject holder = Add("CarHolder");
        // All three cars start inactive under CarHolder.
        ClampCar[] cars = { Car("Car0", holder), Car("Car1", holder), Car("Car2", holder) };
        GameObject rig = Add("CameraRig", null, true, "MainCamera");
        // The rig starts at (0, 3, -9), tagged MainCamera.
        rig.transform.localPosition = new Vector3(0, 3, -9);
        rig.AddComponent<Rigidbody>();
        rig.AddComponent<BoxCollider>();
        AutoMoveAndRotate autoMove = rig.AddComponent<AutoMoveAndRotate>();
        autoMove.moveUnitsPerSecond = new Vector3(0, 0, 10);
        // The auto-move starts disabled, so the rig stays still until a script enables it. Once
        // enabled it moves 10 units per second along z, scaled by time.
        autoMove.enabled = false;
        // Every car follows the same rig transform.
        foreach (ClampCar car in cars) car.cameraSync = rig.transform;

        GameObject ui = Add("UI");
        Text distance = Add("Distance", ui).AddComponent<Text>();
        GameObject help = Add("Help", ui);
        GameObject pauseDialog = Add("PauseDialog", ui, false);
        GameObject gameOverDialog = Add("GameOverDialog", ui, false);
        Add("GameOverTitle", gameOverDialog);
        Add("GameOverPanel", gameOverDialog);
        Add("DistanceResult", gameOverDialog).AddComponent<Text>();
        Add("EarningResult", gameOverDialog).AddComponent<Text>();
        GameObject boostDialog = Add("BoostDialog", ui, false);
        Add("BoostEarning", boostDialog).AddComponent<Text>();
        Add("BoostPrice", boostDialog).AddComponent<Text>();

        GameObject uiTrigger = Add("UITrigger");
        // The Engine calls these three scripts' messages in the order they are added here.
        UITriger trigger = uiTrigger.AddComponent<UITriger>();
        ShootingZombies shooting = uiTrigger.AddComponent<ShootingZombies>();
        UIController controller = uiTrigger.AddComponent<UIController>();
        uiTrigger.AddComponent<AudioSource>();
        trigger.carHolder = holder.transform;
        trigger.pauseDailog = pauseDialog.transform;
        trigger.gameOverDailog = gameOverDialog.transform;
        trigger.boostDailog = boostDialog.transform;
        trigger.boostloop = new AudioClip("boostloop");
        shooting.shootSound = new AudioClip("shot");
        shooting.distanceText = distance;

        // HelpOk receives the Help panel's transform through a lambda, because the button passes
        // no arguments itself.
        Tap("HelpOk", help, () => trigger.HelpOk(help.transform));
        Tap("Pause", ui, trigger.Pause);
        Tap("Resume", pauseDialog, trigger.Resume);
        Tap("ReplayPause", pauseDialog, trigger.ReplayPause);
        Tap("Menu", pauseDialog, trigger.Menu);
        trigger.soundOn = Tap("SoundOn", pauseDialog, trigger.SoundOn).transform;
        Tap("SoundOff", pauseDialog, trigger.SoundOff);
        Tap("Replay", gameOverDialog, trigger.Replay);
        Tap("Next", gameOverDialog, trigger.Next);
        Tap("LvlSel", gameOverDialog, trigger.LvlSel);
        // This is a second Menu button, under GameOverDialog; the first sits under PauseDialog.
        Tap("Menu", gameOverDialog, trigger.Menu);
        Tap("Boost", ui, trigger.boostCar);
        // The boost Yes button is kept by UITriger, while No is reachable only by tap.
        trigger.boostYes = Tap("Yes", boostDialog, trigger.boostCarYes);
        Tap("No", boostDialog, trigger.boostCarNo);
        trigger.boostWave = Add("BoostWave", ui, false).transform;
        trigger.loading = Add("Loading", ui, false).transform;
        // Each shoot button gets a hidden child named Icon.
        Add("Icon", Tap("ShootDownRight", ui, shooting.ShootDownRight).gameObject, false);
        Add("Icon", Tap("ShootUpRight", ui, shooting.ShootUpRight).gameObject, false);
        Add("Icon", Tap("ShootUpLeft", ui, shooting.ShootUpLeft).gameObject, false);
        Add("Icon", Tap("ShootDownLeft", ui, shooting.ShootDownLeft).gameObject, false);
        Hold(Add("Up", ui), controller.OnPointerDown_Up, controller.OnPointerUp_Up);
        Hold(Add("Down", ui), controller.OnPointerDown_Down, controller.OnPointerUp_Down);
        Hold(Add("Left", ui), controller.OnPointerDown_Left, controller.OnPointerUp_Left);
        Hold(Add("Right", ui), controller.OnPointerDown_Right, controller.OnPointerUp_Right);
        // Brake calls the controller's Break handlers.
        Hold(Add("Brake", ui), controller.OnPointerDown_Break, controller.OnPointerUp_Break);
        Hold(Add("Nitro", ui), controller.OnPointerDown_Boost, controller.OnPointerUp_Boost);

        Transform blood = Add("Blood").transform;
        foreach (string point in new[] { "PRR", "PFR", "PFL", "PRL" })
        {
            // A hidden replacement zombie is built for each of the four points before its visible
            // one.
            Transform newZombie = Zombie("NewZombie" + point, point, blood, false).transform;
            // The visible zombie's Hit child gets the hidden one as its newZombie. All eight
            // zombies share one Blood transform.
            Zombie("Zombie" + point, point, blood, true).transform.GetChild(2).GetComponent<ZombieHitDetection>().newZombie = newZombie;
        }

        GameObject road = Add("Road");
        // The road starts at z = 100.
        road.transform.localPosition = new Vector3(0, 0, 100);
        GameObject roadTrigger = Add("RoadTrigger", road);
        Patching patching = roadTrigger.AddComponent<Patching>();
        // Patching is given the parent Road as patch, with an addValue of 200.
        patching.patch = road.transform;
        patching.addValue = 200;
        roadTrigger.AddComponent<BoxCollider>().isTrigger = true;
        // Hurdle and Ground have solid colliders, so a touch with a car's root collider sends
        // OnCollisionEnter. That touch only succeeds once the car is active.
        Add("Hurdle", null, true, "hurdle").AddComponent<BoxCollider>();
        Add("Ground", null, true, "ground").AddComponent<BoxCollider>();
    }
}
