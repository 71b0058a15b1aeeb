// Stand-in for Unity's UI (Image, Text, Button, Canvas) and its EventSystem: they record what
// they are told. Written for the game's scripts, not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public float fillAmount { get; set; } = 1;
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
        public ClickEvent onClick { get; } = new ClickEvent();

        /// <summary>A click's listeners: those the scene wires stay when the others are removed.</summary>
        public class ClickEvent
        {
            readonly List<Action> wired = new List<Action>();
            readonly List<Action> added = new List<Action>();

            /// <summary>For the host: a listener as the scene's OnClick list holds it.</summary>
            public void AddPersistentListener(Action call) => wired.Add(call);
            public void AddListener(Action call) => added.Add(call);
            public void RemoveAllListeners() => added.Clear();

            public void Invoke()
            {
                foreach (Action call in wired.Concat(added).ToList()) call();
            }
        }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; set; }
    }
}
