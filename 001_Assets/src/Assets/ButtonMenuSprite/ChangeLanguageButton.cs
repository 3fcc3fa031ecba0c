/*
 * Saves the chosen language code, plus a flag that makes LangDeffault stop overwriting the
 * language from the device setting.
 */
using UnityEngine;

public class ChangeLanguageButton : MonoBehaviour {

	public void ChangeLanguage(string language)
    {
        PlayerPrefs.SetInt("LanguageHasBeenChanged", 1);
        PlayerPrefs.SetString("language", language);
    }
}
