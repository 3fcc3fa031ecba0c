/*
 * Each frame swaps the button's highlighted and pressed sprites for the pair matching the saved
 * language. Any other language value leaves them unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSpriteLocalization : MonoBehaviour
{
    public Sprite rusPressed;
    public Sprite rusUnPressed;
    public Sprite engPressed;
    public Sprite engUnPressed;

    void Update()
    {
        if (PlayerPrefs.GetString("language") == "eng")
        {
            SpriteState temp;
            // SpriteState is a struct, so changes to the copy take effect only when it is assigned
            // back.
            temp = GetComponent<Button>().spriteState;
            temp.highlightedSprite = engUnPressed;
            temp.pressedSprite = engPressed;
            GetComponent<Button>().spriteState = temp;
        }
        if (PlayerPrefs.GetString("language") == "rus")
        {
            SpriteState temp;
            temp = GetComponent<Button>().spriteState;
            temp.highlightedSprite = rusUnPressed;
            temp.pressedSprite = rusPressed;
            GetComponent<Button>().spriteState = temp;

        }
        

    }
}
