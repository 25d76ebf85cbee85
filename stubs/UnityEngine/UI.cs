// Stand-in for the Unity engine's UI, event and TextMeshPro parts that src/ uses.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private float fill = 1;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1);
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }

        /// <summary>
        /// Unity's ToString on a component gives its object's name and type; this stub gives the
        /// sprite name, fill below 1 and alpha below 1 instead.
        /// </summary>
        public override string ToString() => $"Image {sprite?.name ?? "-"}" + (fill < 1 ? $" fill {fill:0.##}" : "") + (color.a < 1 ? $" alpha {color.a:0.##}" : "");
    }

    public class Text : Behaviour
    {
        public string text { get; set; }

        public override string ToString() => $"Text \"{text}\"";
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
        public Events.UnityEvent onClick { get; set; } = new Events.UnityEvent();

        public override string ToString() => interactable ? "Button" : "Button not interactable";
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content { get; set; }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text { get; set; }

        public void SetText(string value) => text = value;

        public override string ToString() => $"Text \"{text}\"";
    }

    public class TextMeshProUGUI : TMP_Text { }
}
