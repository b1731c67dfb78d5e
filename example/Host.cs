// The host: plays the part of the engine's player. It runs the frame loop and turns typed lines into taps, keys,
// contacts and waits.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        // The first argument names the starting scene and defaults to Main. The loop ends at end
        // of input or once Application.quitRequested becomes true.
        Start(args.Length > 0 ? args[0] : "Main");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>
    /// A fresh launch on Android: the build list registered, the scene loaded and its first frame run.
    /// </summary>
    public static void Start(string scene)
    {
        Engine.Reset();
        // The list is cleared first so that a second Start does not append duplicates. Its order
        // gives the scene indices: Main 0, LevelSelection 1, and Level1 to Level3 at 2 to 4, all
        // three built by the same Scenes.Level.
        SceneManager.buildList.Clear();
        SceneManager.buildList.Add(("Main", Scenes.MainScene));
        SceneManager.buildList.Add(("LevelSelection", Scenes.LevelSelection));
        for (int i = 1; i <= 3; i++) SceneManager.buildList.Add(("Level" + i, Scenes.Level));
        // This is set before the load and the first frames, so the scene's scripts see Android
        // from their first callbacks.
        Application.platform = RuntimePlatform.Android;
        SceneManager.LoadScene(scene);
        // Frame ends with SceneManager.LoadPending, so the first frame can complete the requested
        // load. The second then runs the new scripts' Start and first updates.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// One typed line; each action is followed by one frame, and a wrong line prints why and changes nothing.
    /// </summary>
    public static void Do(string line)
    {
        // Empty entries are dropped, so "touch  Car0   Body" still splits into exactly three
        // words.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = word.Length > 0 ? word[0] : "", arg = word.Length > 1 ? word[1] : "";
        if (command == "look")
        {
            Look();
            return;
        }
        if (command == "wait" && float.TryParse(arg, out float seconds))
        {
            // The frame count uses unscaled frame length. "wait 1" runs Math.Round(1 / 0.02) = 50
            // frames, and a value under 0.01 runs none. At a time scale of 0.5 those 50 frames
            // advance the game clock only 0.5 s.
            for (int i = 0; i < Math.Round(seconds / Engine.frame); i++) Engine.Frame();
            return;
        }
        if (command == "key" && Enum.TryParse(arg, out KeyCode key))
        {
            // The key counts as held for exactly one frame.
            Input.held.Add(key);
            Engine.Frame();
            Input.held.Remove(key);
            return;
        }
        GameObject target = Named(arg);
        // A key or wait line that reaches here failed to parse its value, so it is reported as a
        // bad value whatever arg names. Every other command first needs its second word to resolve
        // to an object.
        string error = command == "key" || command == "wait" ? "bad value" : target == null ? "unknown name" : Act(command, target, word);
        // A refused line runs no frame, so neither game state nor time moves.
        if (error != null) Console.WriteLine(error + ": " + line);
        else Engine.Frame();
    }

    static string Act(string command, GameObject target, string[] word)
    {
        // The third word is on or off for visible, or the second object's name for touch.
        string state = word.Length > 2 ? word[2] : "";
        switch (command)
        {
            case "tap":
                Button button = target.GetComponent<Button>();
                if (button == null) return "not a button";
                // For example, LevelSelection's Left starts with interactable false, so tapping it
                // fails until a script enables it.
                if (!target.activeInHierarchy || !button.interactable) return "hidden or disabled";
                button.onClick();
                return null;
            case "press":
            case "release":
                EventTrigger hold = target.GetComponent<EventTrigger>();
                if (hold == null) return "not a hold button";
                // Press and release check only that the object is active, not interactable.
                if (!target.activeInHierarchy) return "hidden";
                (command == "press" ? hold.pointerDown : hold.pointerUp)();
                return null;
            case "visible":
                MeshRenderer renderer = target.GetComponent<MeshRenderer>();
                if (renderer == null || (state != "on" && state != "off")) return "not a renderer or not on|off";
                renderer.isVisible = state == "on";
                return null;
            case "touch":
                return Touch(target, Named(state));
        }
        return "unknown command";
    }

    /// <summary>
    /// OnTriggerEnter when either collider is a trigger, else OnCollisionEnter, sent to the scripts of both.
    /// </summary>
    static string Touch(GameObject a, GameObject b)
    {
        Collider ca = a.GetComponent<Collider>(), cb = b == null ? null : b.GetComponent<Collider>();
        // A missing second name resolves to null, so cb is null and the line reports no contact.
        if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return "no contact";
        bool trigger = ca.isTrigger || cb.isTrigger;
        // Each side receives the other's Collider for a trigger contact, or a Collision wrapping
        // the other object. Touching a zombie's trigger box with an active car therefore sends
        // OnTriggerEnter to both, with a's scripts called first.
        foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) Engine.Send(m, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? cb : new Collision(b));
        foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) Engine.Send(m, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? ca : new Collision(a));
        return null;
    }

    /// <summary>
    /// The active object of that name, else an inactive one.
    /// </summary>
    static GameObject Named(string name)
    {
        // With duplicate names, the active object wins, else the first built. Level's two Menu
        // buttons both start hidden, so "tap Menu" finds the one under PauseDialog and is refused
        // as hidden.
        return GameObject.Find(name) ?? Engine.objects.Find(o => o.name == name);
    }

    static void Look()
    {
        // A loaded index of -1 means no scene has been loaded since Reset.
        string scene = SceneManager.loaded < 0 ? "none" : SceneManager.buildList[SceneManager.loaded].name;
        Console.WriteLine("scene " + scene + ", time scale " + Time.timeScale + ", sound " + (AudioListener.pause ? "paused" : "on") + ", volume " + AudioListener.volume);
        foreach (GameObject go in Engine.Roots()) Show(go, 1);
        Console.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }

    static void Show(GameObject go, int depth)
    {
        // An inactive object hides its whole subtree from the listing.
        if (!go.activeInHierarchy) return;
        // Each line is indented two spaces per depth and lists the name, followed by every
        // description a component does not return as null.
        Console.WriteLine(new string(' ', 2 * depth) + string.Join(" ", go.components.Select(c => c.Describe()).Where(d => d != null).Prepend(go.name)));
        foreach (Transform child in go.transform.children) Show(child.gameObject, depth + 1);
    }
}
