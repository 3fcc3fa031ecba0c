// Stand-in for the Unity engine (not Unity itself): the uGUI components the scripts use, as plain state that the
// host prints (active texts and images).
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; public int fontSize = 14; }
    public class Image : Graphic { public Sprite sprite; public Sprite overrideSprite { get; set; } public float fillAmount = 1; }

    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite, disabledSprite;
    }

    public class Selectable : Behaviour { public bool interactable = true; public SpriteState spriteState; }
    public class Button : Selectable { }
}
