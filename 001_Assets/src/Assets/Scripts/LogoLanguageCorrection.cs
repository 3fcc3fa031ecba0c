/*
 * On first launch, sets the language from the device. After that, every frame shows the English
 * logo only for eng, and the Russian one for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoLanguageCorrection : MonoBehaviour {

    public Sprite logoEN;
    public Sprite logoRUS;
    public GameObject logo;

	// Use this for initialization
	void Start () {
        // This uses its own first-launch key, separate from the manual-change flag, and here only
        // Russian maps to rus.
        if (PlayerPrefs.GetInt("FirstLaunchLang") == 0)
        {

            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                PlayerPrefs.SetString("language", "rus");
            }
            else
            {
                PlayerPrefs.SetString("language", "eng");
            }
            PlayerPrefs.SetInt("FirstLaunchLang", 1);
               
        }
    }

    void Update()
    {
        if (PlayerPrefs.GetString("language") == "eng")
        {
            logo.GetComponent<Image>().overrideSprite = logoEN;
        }
        else
        {
            logo.GetComponent<Image>().overrideSprite = logoRUS;
        }

    }

}
