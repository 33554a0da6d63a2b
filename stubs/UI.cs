// Stand-in for the engine's UI package (events, buttons, images, pointer handlers) and for the
// TextMeshPro text package. Button.Click and TMP_InputField.Type are the host's user actions.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> _calls = new();
        public void AddListener(UnityAction call) => _calls.Add(call);
        public void Invoke() => _calls.ToList().ForEach(call => call());
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> _calls = new();
        public void AddListener(UnityAction<T0> call) => _calls.Add(call);
        public void Invoke(T0 arg0) => _calls.ToList().ForEach(call => call(arg0));
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new();

        /// <summary>Host: a user's click; it reaches the listeners only while the button is active and enabled.</summary>
        public void Click()
        {
            if (gameObject.activeInHierarchy && enabled) onClick.Invoke();
        }
    }

    public class Image : Graphic
    {
        public Texture mainTexture { get; set; }
    }

    public class Text : Graphic { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class TextMeshPro : TMP_Text { }
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : MonoBehaviour
    {
        public string text { get; set; } = "";
        public bool readOnly { get; set; }
        public Graphic placeholder { get; set; }
        public UnityEvent<string> onEndEdit { get; } = new();

        /// <summary>Host: the user types the text and leaves the field; nothing happens while it is
        /// read-only or inactive.</summary>
        public void Type(string value)
        {
            if (readOnly || !gameObject.activeInHierarchy) return;
            text = value;
            onEndEdit.Invoke(value);
        }
    }
}
