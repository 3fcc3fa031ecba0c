/*
 * Each frame sets this object's Image sprite to the English or Russian version based on the saved
 * language. Any other value keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseMenuSpritesLocalization : MonoBehaviour {

    // FOR MENU //
    public Sprite rusSprite;
    public Sprite engSprite;

	void Update () {
        if (PlayerPrefs.GetString("language") == "eng")
        {
            GetComponent<Image>().sprite = engSprite;
        }
        if (PlayerPrefs.GetString("language") == "rus")
        {
            GetComponent<Image>().sprite = rusSprite;
        }
    }
}
