// A plain stand-in for the Unity engine's UI, not Unity: labels, images and buttons hold what they show.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public Image image => GetComponent<Image>();
    }
}
