/*
 * Keeps one persistent menu music object across scene loads. Each frame it sets the volume from
 * the saved 0–100 music value, so 50 gives 0.5.
 */
using UnityEngine;

public class MenuMusicController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // A copy loaded later also sees the surviving object under the same tag and destroys
        // itself.
        if (GameObject.FindGameObjectsWithTag("MenuMusic").Length > 1)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
        }
    }

    void Update()
    {
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music_value") / 100;
    }
}
