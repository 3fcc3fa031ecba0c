/*
 * Switches between a main panel and an ad panel. The ad panel opens only while the ad controller's
 * instance reports no rewarded video loaded.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class IAPScreenController : MonoBehaviour {

    public GameObject MainScreen;
    public GameObject AdvScreen;

	public void ShowMainScreen()
    {
        MainScreen.SetActive(true);
        AdvScreen.SetActive(false);
    }

    public void ShowWaitReward()
    {
        Debug.Log("ScreenController ShowWaitReward IN");
        if (ad_controller.Instance.rewardedVideoLoaded == false)
        {
            Debug.Log("ScreenController ShowWaitReward TRYING");
            AdvScreen.SetActive(true);
            MainScreen.SetActive(false);
        }

    }

}
