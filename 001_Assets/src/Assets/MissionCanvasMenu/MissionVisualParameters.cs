/*
 * Holds per-level prize, lap and map data that the level picker reads. On start it fills the
 * mission screen texts from saved values and moves the last race's score into the running total.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionVisualParameters : MonoBehaviour
{
    //visual objects
    public GameObject moneyTextGO;
    public GameObject scoreTextGO;
    public GameObject bestTimeTextGO;
    public GameObject bestScoreTextGO;
    public GameObject bestTimeText;
    public GameObject bestScoreText;
    public GameObject mapPicture;
    /// <summary>
    /// Indexed in parallel with lapsNumber and lapsMap, by level minus one.
    /// </summary>
    public int[] prizeMoney;
    public int[] lapsNumber;
    public Sprite[] lapsMap;

    // Use this for initialization
    void Start ()
    {


        //Best time showing
        int tempBestTime = (int)PlayerPrefs.GetFloat("BestTimeFloat");
        // The saved best time is truncated to whole seconds. For example, 125.7 gives 2 minutes
        // and 5 seconds, shown as 2:05 by the two-digit format.
        int bMinutes = (tempBestTime / 60);
        int bSeconds = (tempBestTime % 60);
        string tempSek = bSeconds.ToString("00");

        if (PlayerPrefs.GetString("language") == "rus")
        bestTimeText.GetComponent<Text>().text = "Лучшее время";
        else
        bestTimeText.GetComponent<Text>().text = "Best time";

        if (PlayerPrefs.GetString("language") == "rus")
            bestScoreText.GetComponent<Text>().text = "Лучший счёт";
        else
            bestScoreText.GetComponent<Text>().text = "Best score";


        bestTimeTextGO.GetComponent<Text>().text = "" + bMinutes + ":" + tempSek;


        //Best score showing
        bestScoreTextGO.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("PresentHighScore");


        //Money log
        int tempScore = (int)PlayerPrefs.GetFloat("LastScore");
        // Adds the truncated last score to the stored total and then zeroes it, so the score is
        // counted only once.
        int tempBalance = PlayerPrefs.GetInt("TotalScore");
        tempBalance = tempBalance + tempScore;
        PlayerPrefs.SetInt("TotalScore", tempBalance);
        PlayerPrefs.SetFloat("LastScore", 0);
        scoreTextGO.GetComponent<Text>().text = "" + tempBalance;

        //showing balance
        moneyTextGO.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("money");

    }

    // Update is called once per frame
    void Update ()
    {

        
    }
}
