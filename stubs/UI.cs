// Stands in for the engine's UI: Text, Button, and the event system's pointer hooks of a hold button.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";

        internal override string Describe()
        {
            return "\"" + text + "\"";
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;

        internal override string Describe()
        {
            return interactable ? "button" : "button disabled";
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : Component
    {
        public Action pointerDown, pointerUp;
    }
}
