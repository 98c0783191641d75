// Stand-in for the Unity UI members that the project's scripts call: images, labels and buttons
// hold their state as plain values; the host clicks a button by invoking its onClick.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> mListeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            mListeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            mListeners.Remove(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in mListeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }

        public float fillAmount { get; set; } = 1f;
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;

        public int fontSize { get; set; } = 14;

        /// <summary>
        /// A plain estimate: one font size per character.
        /// </summary>
        public float preferredWidth => text.Length * fontSize;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }
}
