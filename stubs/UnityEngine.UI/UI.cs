// Stand-in for the Unity engine's UI package (UnityEngine.UI): the components the game's scripts
// and the player set; nothing is drawn. The engine's frame loop lays out HorizontalLayoutGroup.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class ContentSizeFitter : Behaviour { }

    /// <summary>Places its active children side by side along x; here spacing is the step from one
    /// child's centre to the next.</summary>
    public class HorizontalLayoutGroup : Behaviour
    {
        public float spacing;
    }
}
