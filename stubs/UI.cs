// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): graphics, buttons, fields, toggles, scroll views, and the UI raycast
// that finds the graphics of screen-space canvases under a screen point.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityStub;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg) { foreach (var l in listeners.ToArray()) l(arg); }
    }
}

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public bool raycastTarget = true;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        [NonSerialized] ButtonClickedEvent _onClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => _onClick; set => _onClick = value; }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    /// <summary>A vertical list: a one-finger drag that starts over it moves its content up or down and reports the change.</summary>
    public class ScrollRect : Behaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content;
        [NonSerialized] ScrollRectEvent _onValueChanged = new ScrollRectEvent();
        [NonSerialized] bool dragging;
        public ScrollRectEvent onValueChanged { get => _onValueChanged; set => _onValueChanged = value; }

        internal override void Tick(float dt)
        {
            if (Input.touchCount != 1) { dragging = false; return; }
            var touch = Input.GetTouch(0);
            var rt = (RectTransform)transform;
            if (touch.phase == TouchPhase.Began) dragging = rt.rect.Contains(touch.position - (Vector2)rt.position);
            if (!dragging || touch.phase != TouchPhase.Moved || touch.deltaPosition.y == 0) return;
            content.localPosition += new Vector3(0, touch.deltaPosition.y, 0);
            Engine.Guard(() => onValueChanged.Invoke(new Vector2(0, content.localPosition.y)));
        }
    }

    /// <summary>Stacks the children from the top down, each its own height.</summary>
    public class VerticalLayoutGroup : Behaviour
    {
        internal override void Tick(float dt)
        {
            float y = 0;
            foreach (Transform child in Enumerable.Range(0, transform.childCount).Select(transform.GetChild))
            {
                float h = child is RectTransform r ? r.sizeDelta.y : 0;
                child.localPosition = new Vector3(0, y - h / 2, 0);
                y -= h;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public sealed class EventSystem : Behaviour
    {
        static EventSystem _current;
        public static EventSystem current
        {
            get => _current != null && !_current.destroyed ? _current : (_current = Engine.All().Select(g => g.GetComponent<EventSystem>()).FirstOrDefault(e => e != null));
            set => _current = value;
        }

        /// <summary>Every active raycast-target graphic of a screen-space canvas whose rectangle holds the point.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            // Results come in the order of Engine.All, not sorted front to back as Unity sorts
            // them, so the first need not be the topmost.
            foreach (var go in Engine.All())
            {
                if (!go.activeInHierarchy) continue;
                var g = go.GetComponent<UI.Graphic>();
                if (g == null || !g.enabled || !g.raycastTarget || g.rectTransform == null) continue;
                var canvas = go.transform;
                while (canvas != null && canvas.GetComponent<Canvas>() == null) canvas = canvas.parent;
                if (canvas == null || canvas.GetComponent<Canvas>().renderMode != RenderMode.ScreenSpaceOverlay) continue;
                var p = eventData.position - (Vector2)g.rectTransform.position;
                if (g.rectTransform.rect.Contains(p)) raycastResults.Add(new RaycastResult { gameObject = go });
            }
        }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The namespace src/ names; no member of it is called.</summary>
    public static class NetworkingNamespace { }
}
