/*
 * Holds a share button's two sprites and network code. On start it shows the inactive sprite if
 * that network's saved Shared flag is 1, and the active one otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareButtonsParameters : MonoBehaviour {

    public Sprite shareActive;
    public Sprite shareInactive;

    /// <summary>
    /// Must match the network strings RewardController uses, such as vk, fb or tw, for the saved
    /// flag to line up.
    /// </summary>
    public string network;

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt(network + "Shared") == 1)
        {
            GetComponent<Image>().overrideSprite = shareInactive;
        }
        else
        {
            GetComponent<Image>().overrideSprite = shareActive;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
