// Stand-in for Unity's UI (UnityEngine.UI): the fields that the scripts read and write, nothing drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Button : Component
    {
        public Image image => GetComponent<Image>();
    }
}
