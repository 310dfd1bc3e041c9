// Stand-in for the part of Unity's UI (UnityEngine.UI) that the scripts call: it is not Unity.
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Image image => GetComponent<Image>();
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}
