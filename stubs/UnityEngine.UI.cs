// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems) and its events
// (UnityEngine.Events): the controls the scripts switch and the host taps.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction ();
    public delegate void UnityAction<T0> (T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction> ();
        public void AddListener (UnityAction call) { calls.Add (call); }
        public void Invoke () { foreach (UnityAction call in calls) call (); }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();
        public void AddListener (UnityAction<T0> call) { calls.Add (call); }
        public void Invoke (T0 arg0) { foreach (UnityAction<T0> call in calls) call (arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent ();
    }

    public class Toggle : Selectable
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool> ();

        // A change of value is announced to the listeners.
        public bool isOn {
            get { return on; }
            set { if (on != value) { on = value; onValueChanged.Invoke (value); } }
        }
    }

    public class Image : Behaviour
    {
        public Color color = new Color (1, 1, 1, 1);

        // The scripts fade with duration 0 only, which sets the colour at once.
        public void CrossFadeColor (Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = targetColor; }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the next frame the scene's objects go and the host builds that scene.
        public static void LoadScene (int sceneBuildIndex) { Host.Next_Scene = sceneBuildIndex; }
    }
}
