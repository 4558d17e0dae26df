// Engine stand-in: the UI components (Image, Button, Text) and the event system's selected object,
// as plain records. Nothing is drawn; see shared/ENGINE.md.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>Holds a UI element's alpha; CrossFadeAlpha reaches its target after its duration.</summary>
    public class CanvasRenderer : Component
    {
        private float m_From = 1f, m_To = 1f, m_Start, m_Duration;

        public void SetAlpha(float alpha) { m_From = m_To = alpha; m_Duration = 0; }

        public float GetAlpha()
        {
            if (m_Duration <= 0) return m_To;
            float t = Mathf.Clamp((Time.time - m_Start) / m_Duration, 0, 1);
            return m_From + (m_To - m_From) * t;
        }

        internal void Fade(float alpha, float duration)
        {
            m_From = GetAlpha();
            m_To = alpha;
            m_Start = Time.time;
            m_Duration = duration;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        private void OnEnable() { current = this; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;

        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

        /// <summary>
        /// ignoreTimeScale is ignored here and the fade always runs on Time.time; Unity fades on
        /// unscaled time when it is true.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.Fade(alpha, duration); }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }
}
