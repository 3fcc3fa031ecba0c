/*
 * Looks up two buttons by name once. Every frame after that, they are shown only while the saved
 * screen_mode value equals 1.
 */
using UnityEngine;

public class LeftRightControllChecker : MonoBehaviour {

    GameObject leftButton;
    GameObject rightButton;

	// Use this for initialization
	void Start () {
        // GameObject.Find returns only active objects, so both buttons must be active when Start
        // runs.
        leftButton = GameObject.Find("Button (4)");
        rightButton = GameObject.Find("Button (1)");
    }
	
    void Update()
    {
        if (PlayerPrefs.GetFloat("screen_mode") == 1)
        {
            leftButton.SetActive(true);
            rightButton.SetActive(true);
        }
        else
        {
            leftButton.SetActive(false);
            rightButton.SetActive(false);
        }
    }
}
