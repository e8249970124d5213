// Stand-in for the Unity engine's UI, which is part of a host that is not rebuilt here: texts, images
// and sliders that keep their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        private float fill = 1f;

        public Sprite sprite { get; set; }

        /// <summary>
        /// Clamped to 0..1.
        /// </summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0f, 1f);
        }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }
}
