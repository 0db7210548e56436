// Stand-in of Unity's UI module (not Unity itself): labels and images as plain components.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        float fill = 1f;
        public Sprite sprite;

        /// <summary>Clamped to 0..1 as in Unity.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }
}
