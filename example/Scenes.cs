// The scenes of the build, laid out as the inspector would set them.
using System;
using UnityEngine;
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
}
