using UnityEngine;
using UnityEngine.UI;

public class LoadingTextTranslate : MonoBehaviour {

    public string eng_text;
    public string rus_text;

    // Use this for initialization
    void Start () {
        // Set once at Start; any other language value leaves the text as authored.
        if (PlayerPrefs.GetString("language") == "eng")
        {
            GetComponent<Text>().text = eng_text;
        }

        if (PlayerPrefs.GetString("language") == "rus")
        {
            GetComponent<Text>().text = rus_text;
        }

    }

    // Update is called once per frame
    void Update () {
	    
	}

}
