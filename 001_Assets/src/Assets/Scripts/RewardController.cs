/*
 * Grants return rewards and one-time share rewards in saved money. Each reward appears on a panel
 * that hides the base objects until HidePanel runs. On start, today's day count is compared with
 * the saved one: a gap of one to six days gives 200, seven or more gives 1000. A share press
 * records the network and time; on resuming at least five seconds later, that network's button is
 * greyed out, and the first time for that network 500 is added.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RewardController : MonoBehaviour {

    public Text rewardText;

    public GameObject rewardPanel;
    public GameObject baseObjects;

    public GameObject vkShareButton;
    public GameObject fbShareButton;
    public GameObject twShareButton;

    string language;

    public string network;
    public DateTime firstShareTime;
    public bool shareButtonPressed;

    // Use this for initialization
    void Start () {



        language = PlayerPrefs.GetString("language");

        // Whole days since the DateTime epoch, from the local date's ticks; consecutive dates
        // differ by 1.
        int dayNumber = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
        int tempDayNumber = PlayerPrefs.GetInt("TodayDayNumber");


        // Uses the absolute value, so a date earlier than the saved one also counts as a gap.
        int range = Mathf.Abs(dayNumber - tempDayNumber);

        // InitDate is set only further down, so the very first start grants nothing.
        if (range >= 1 && PlayerPrefs.GetInt("InitDate") == 1)
        {
            string rewardNote;
            int tempMoneyAddition;

            int tempMoney = PlayerPrefs.GetInt("money");


            // Example: saved day N and today N+3 gives range 3 and the daily 200; N+10 gives the
            // weekly 1000.
            if (range < 7)
            {
                if (PlayerPrefs.GetString("language") == "eng")
                {
                    rewardNote = "(daily reward)";
                }
                else
                {
                    rewardNote = "(ежедневное вознаграждение)";
                }
                tempMoneyAddition = 200;
                tempMoney += 200;

                PlayerPrefs.SetInt("money", tempMoney);
                ShowBackReward(rewardNote, tempMoneyAddition);

            }
            else
            {
                if (PlayerPrefs.GetString("language") == "eng")
                {
                    rewardNote = "(weekly reward)";
                }
                else
                {
                    rewardNote = "(еженедельное вознаграждение)";
                }
                tempMoneyAddition = 1000;
                ShowBackReward(rewardNote, tempMoneyAddition);
                tempMoney += 1000;
                PlayerPrefs.SetInt("money", tempMoney);

            }
        }
        // Saved on every start, so reopening on the same day gives range 0 and no reward.
        PlayerPrefs.SetInt("TodayDayNumber", dayNumber);

        if (PlayerPrefs.GetInt("InitDate") == 0)
        {
            PlayerPrefs.SetInt("InitDate", 1);
            PlayerPrefs.SetInt("TodayDayNumber", dayNumber);
        }


    }

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// Shows the amount with a dollar sign, then the note on the next line.
    /// </summary>
    public void ShowBackReward(string rewardTextTemp, int coins)
    {
        rewardPanel.SetActive(true);
        baseObjects.SetActive(false);
        rewardText.text = coins + "$\n" + rewardTextTemp;
    }

    /// <summary>
    /// Only records the press; OnApplicationPause decides the reward.
    /// </summary>
    public void ShowShareReward(string tempNetwork)
    {
        network = tempNetwork;
        shareButtonPressed = true;
        firstShareTime = DateTime.Now;
    }

    void OnApplicationFocus(bool hasFocus)
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus false means the app has resumed, and the check runs only if a share press is
        // pending.
        if (!pauseStatus && shareButtonPressed == true)
        {

            DateTime currentTime = DateTime.Now;
            TimeSpan temp = currentTime - firstShareTime;
            // Resuming within five seconds grants nothing, but the pending press is still cleared
            // below.
            if (temp.TotalSeconds >= 5)
            {
            
                if (network == "vk")
                {
                    vkShareButton.GetComponent<Image>().overrideSprite = vkShareButton.GetComponent<ShareButtonsParameters>().shareInactive;
                }
                if (network == "fb")
                {
                    fbShareButton.GetComponent<Image>().overrideSprite = fbShareButton.GetComponent<ShareButtonsParameters>().shareInactive;
                }
                if (network == "tw")
                {
                    twShareButton.GetComponent<Image>().overrideSprite = twShareButton.GetComponent<ShareButtonsParameters>().shareInactive;
                }
                // ShareButtonsParameters reads the same per-network key and shows the inactive
                // sprite on later starts.
                if (PlayerPrefs.GetInt(network + "Shared") == 0)
                {
                    PlayerPrefs.SetInt(network + "Shared", 1);
                    string tempText = string.Empty;
                    if (PlayerPrefs.GetString("language") == "eng")
                    {
                        tempText = "Get your reward";
                    }
                    else
                    {
                        tempText = "Получите награду";
                    }
                    int money = PlayerPrefs.GetInt("money");
                    money += 500;
                    PlayerPrefs.SetInt("money", money);
                    ShowBackReward(tempText, 500);

                }
            
            }

            // Cleared on every resume, so each press gets at most one check.
            shareButtonPressed = false;
        }
    }

    public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.galmetro.crime.vs.police");
    }

    /// <summary>
    /// Undoes ShowBackReward by hiding the panel and showing the base objects again.
    /// </summary>
    public void HidePanel()
    {
        rewardPanel.SetActive(false);
        baseObjects.SetActive(true);
    }

    
}
