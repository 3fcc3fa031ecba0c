// Stand-in for the Unity engine (not Unity itself): the uGUI components the scripts use, as plain state that the
// host prints (active texts and images).
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public Sprite sprite; public Sprite overrideSprite { get; set; } }

    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite;
    }

    public class Selectable : Behaviour { public SpriteState spriteState; }
    public class Button : Selectable { }
}
