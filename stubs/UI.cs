// Stand-in for the engine's UI components and UnityEvent (the engine host is not available here): they keep state and draw nothing.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        public float alpha { get { return m_Alpha; } set { m_Alpha = System.Math.Clamp(value, 0f, 1f); } }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        [SerializeField] string m_Text = "";
        public string text { get { return m_Text; } set { m_Text = value; } }
    }

    public class Image : MonoBehaviour
    {
        [SerializeField] Color m_Color = new Color(1f, 1f, 1f, 1f);
        [SerializeField] float m_FillAmount = 1f;
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = System.Math.Clamp(value, 0f, 1f); } }
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] bool m_Interactable = true;
        [SerializeField] Image m_Image;
        ButtonClickedEvent m_OnClick; // not serialized: every copy gets its own listeners

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool IsInteractable() { return m_Interactable; }
        public Image image { get { return m_Image != null ? m_Image : GetComponent<Image>(); } set { m_Image = value; } }
        public ButtonClickedEvent onClick { get { return m_OnClick ?? (m_OnClick = new ButtonClickedEvent()); } }
    }

    public class Toggle : MonoBehaviour
    {
        [SerializeField] bool m_IsOn;
        /// <summary>
        /// Setting isOn raises no event here; the engine's toggle notifies its onValueChanged
        /// listeners.
        /// </summary>
        public bool isOn { get { return m_IsOn; } set { m_IsOn = value; } }
    }

    public class Slider : MonoBehaviour
    {
        [SerializeField] float m_Value;
        /// <summary>
        /// No clamping here; the engine's slider keeps value between its minValue and maxValue,
        /// which are 0 and 1 by default.
        /// </summary>
        public float value { get { return m_Value; } set { m_Value = value; } }
    }

    public class InputField : MonoBehaviour
    {
        public enum ContentType { Standard, Name }

        [SerializeField] string m_Text = "";
        [SerializeField] ContentType m_ContentType = ContentType.Standard;
        public string text { get { return m_Text; } set { m_Text = value; } }
        public ContentType contentType { get { return m_ContentType; } set { m_ContentType = value; } }
    }
}
