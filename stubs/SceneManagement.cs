// Stands in for the engine's scene manager: the build list and loading a scene from it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        internal static int loaded = -1;
        static int pending = -1;

        public static void LoadScene(string name)
        {
            int index = buildList.FindIndex(s => s.name == name);
            if (index < 0) Console.WriteLine("scene " + name + " is not in the build");
            else LoadScene(index);
        }

        public static void LoadScene(int index)
        {
            pending = index;
        }

        /// <summary>
        /// At the end of a frame: every object goes, then the new scene is built and woken in build order.
        /// </summary>
        internal static void LoadPending()
        {
            if (pending < 0) return;
            loaded = pending;
            pending = -1;
            Console.WriteLine("load scene " + buildList[loaded].name);
            foreach (GameObject go in Engine.Roots()) Engine.Remove(go);
            Time.timeSinceLevelLoad = 0;
            Engine.building = true;
            buildList[loaded].build();
            Engine.building = false;
            foreach (GameObject go in Engine.Roots()) Engine.Wake(go);
        }
    }
}
