// Stand-in for the Unity engine (not Unity itself): the UI texts, images and buttons that the scripts call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {

    public delegate void UnityAction();

    /// <summary>
    /// Only AddListener and Invoke exist here; Unity's UnityEvent also has RemoveListener and
    /// RemoveAllListeners.
    /// </summary>
    public class UnityEvent {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener( UnityAction call ) { listeners.Add( call ); }

        public void Invoke() {
            foreach ( UnityAction call in listeners.ToArray() ) { call(); }
        }
    }
}

namespace UnityEngine.UI {

    public class Graphic : MonoBehaviour {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic {
        public string text = string.Empty;
        internal string lastShown;
    }

    public class Image : Graphic {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : MonoBehaviour {
        public bool interactable = true;
    }

    public class Button : Selectable {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
