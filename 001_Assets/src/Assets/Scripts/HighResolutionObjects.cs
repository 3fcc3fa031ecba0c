/*
 * Collects HighResolution-tagged objects once, then each frame hides them while the saved
 * resolution code is 0 and shows them otherwise.
 */
using UnityEngine;

public class HighResolutionObjects : MonoBehaviour
{
    GameObject[] dynamicObjects;

    void Start()
    {
        // Only objects active at this moment are found; they stay in the array after being hidden,
        // so later frames can show them again.
        dynamicObjects = GameObject.FindGameObjectsWithTag("HighResolution");

    }

    void Update()
    {
        if (PlayerPrefs.GetInt("ResolutionCode") == 0)
        {
            for (int i = 0; i < dynamicObjects.Length; i++)
            {
                dynamicObjects[i].SetActive(false);
            }
        }

        else
        {
            for (int i = 0; i < dynamicObjects.Length; i++)
            {
                dynamicObjects[i].SetActive(true);
            }
        }
    }
}
