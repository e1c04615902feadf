// Stand-in for Unity's UnityEngine.UI Image and Text: they hold what the screen would show.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}
