/*
 * On start, unless a manual choice was saved, picks the language from the device: Belarusian,
 * Russian and Ukrainian map to rus, and everything else to eng.
 */
using UnityEngine;

public class LangDeffault : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
        // ChangeLanguageButton sets this flag, so once the player chooses a language it is never
        // replaced here.
        if (PlayerPrefs.GetInt("LanguageHasBeenChanged") == 0)
        {
            Debug.Log("LanguageHasBeenChanged == (0)");
            
            string tempLang = "eng";
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Belarusian:
                    tempLang = "rus";
                    break;
                case SystemLanguage.Russian:
                    tempLang = "rus";
                    break;
                case SystemLanguage.Ukrainian:
                    tempLang = "rus";
                    break;
                default:
                    tempLang = "eng";
                    break;
            }

            // Written on every start until a manual change, so a change of device language is
            // picked up.
            PlayerPrefs.SetString("language", tempLang);
        }
        else
        {
            Debug.Log("LanguageHasBeenChanged == (1)");
        }

    }
}
