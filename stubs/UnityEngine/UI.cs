// Stand-in for the Unity engine: the UI components the game uses (UnityEngine.UI) and CanvasGroup.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>A tap invokes onClick while the button is interactable.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent
        {
            [NonSerialized] List<Action> listeners = new List<Action>();

            /// <summary>An instantiated button keeps the listeners of its original, as Unity keeps the
            /// persistent ones.</summary>
            internal ButtonClickedEvent Copy() => new ButtonClickedEvent { listeners = new List<Action>(listeners) };

            public void AddListener(Action call) => listeners.Add(call);

            public void Invoke()
            {
                foreach (Action call in listeners.ToArray()) call();
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }
}
