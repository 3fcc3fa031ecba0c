/*
 * Shows the loading screen object first, then loads the base scene by name.
 */
using UnityEngine;

public class BackToBaseMenuButton : MonoBehaviour
{
    public GameObject loadingScreen;

    public void BackToBaseMenu()
    {
        loadingScreen.SetActive(true);
        Application.LoadLevel("scene_base");
    }

}
