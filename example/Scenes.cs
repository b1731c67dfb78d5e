// The scenes of the build, laid out as the inspector would set them.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    static GameObject Add(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static Button Tap(string name, GameObject parent, Action onClick)
    {
        Button button = Add(name, parent).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    static void Hold(GameObject go, Action down, Action up)
    {
        EventTrigger hold = go.AddComponent<EventTrigger>();
        hold.pointerDown = down;
        hold.pointerUp = up;
    }

    static Transform Bars(string name)
    {
        GameObject bars = Add(name);
        for (int i = 1; i <= 5; i++) Add(name + i, bars);
        return bars.transform;
    }

    public static void MainScene()
    {
        Add("AdMob").AddComponent<AdmobInit>();
        Menu menu = Add("Menu").AddComponent<Menu>();
        Tap("Play", null, menu.Play);
        Tap("MoreGames", null, menu.MoreGames);
        menu.soundOn = Tap("SoundOn", null, menu.SoundOn).transform;
        Tap("SoundOff", null, menu.SoundOff);
        Tap("Fb", null, menu.Fb);
        Tap("RateUs", null, menu.RateUs);
        GameObject quit = Add("QuitDialog", null, false);
        Tap("QuitYes", quit, menu.QuitYes);
        Tap("QuitNo", quit, menu.QuitNo);
        menu.quit = quit.transform;
        menu.loading = Add("Loading", null, false).transform;
    }

    public static void LevelSelection()
    {
        VehicleSelection selection = Add("Selection").AddComponent<VehicleSelection>();
        GameObject cars = Add("Cars");
        Transform power = Bars("Power"), weight = Bars("Weight"), stability = Bars("Stability");
        Text price = Add("Price").AddComponent<Text>();
        GameObject lockImage = Add("Lock");
        Button buy = Tap("Buy", null, selection.BuyDailog);
        for (int i = 0; i < 3; i++)
        {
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
        left.interactable = false;
        Hold(left.gameObject, selection.PDLeft, selection.PULeft);
        Button right = Tap("Right", null, selection.rightButton);
        Hold(right.gameObject, selection.PDRight, selection.PURight);
        Tap("Play", null, selection.G0);
        GameObject buyDialog = Add("BuyDialog", null, false);
        Tap("Yes", buyDialog, selection.BuyYes);
        Tap("No", buyDialog, selection.BuyNo);
        GameObject noMoneyDialog = Add("NoMoneyDialog", null, false);
        Tap("Ok", noMoneyDialog, selection.BuyNo);
        Tap("FreeCash", null, selection.freeCash);
        GameObject freeCashDialog = Add("FreeCashDialog", null, false);
        Tap("WatchNow", freeCashDialog, selection.freeCashWatchNow);
        Tap("Cross", freeCashDialog, selection.freeCashCross);
        Tap("Back", null, selection.BackButton);
        selection.youHave = Add("YouHave").AddComponent<Text>();
        selection.loading = Add("Loading", null, false).transform;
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
}
