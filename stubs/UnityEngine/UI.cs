// Stand-in for Unity's UnityEngine.Events and UnityEngine.UI: events with listeners, buttons, texts
// and images that hold what the scripts set; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> mobjListeners = new List<UnityAction>();

        public void AddListener(UnityAction _actCall) { mobjListeners.Add(_actCall); }

        public void RemoveListener(UnityAction _actCall) { mobjListeners.Remove(_actCall); }

        /// <summary>Calls the listeners in the order they were added.</summary>
        public void Invoke()
        {
            foreach (UnityAction a in mobjListeners.ToArray())
                a();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        [System.NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
