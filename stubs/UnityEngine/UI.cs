// Stands in for Unity's UI components: plain state that the scripts read and write.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Font font;
        public FontStyle fontStyle;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class CanvasScaler : Behaviour
    {
        public float dynamicPixelsPerUnit = 1;
    }
}
