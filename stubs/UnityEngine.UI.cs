// Stand-in for Unity's UI components (UnityEngine.UI): plain values that the scripts read and set.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Held between 0 and 1, as in Unity.</summary>
        public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0f, 1f); } }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
