/*
 * Runs a level picker. At start it walks the saved per-level unlock flags to reach the furthest
 * reachable level, and the arrow buttons then step between levels, saving the zero-based choice.
 * Each step refreshes the level number, prize and lap texts and the map image from arrays on the
 * parent's MissionVisualParameters, indexed by level minus one. A separate toggle swaps two light
 * objects every 1.5 seconds while it is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNumberChooseController : MonoBehaviour
{
    public GameObject levelNumberText;
    public GameObject levelPrizeText;
    public GameObject lapNumberText;

    public GameObject redLight;
    public GameObject blueLight;

    public GameObject leftButton;
    public GameObject rightButton;

    /// <summary>
    /// One-based level on screen; the saved choice and the parent's array index are both this minus
    /// one.
    /// </summary>
    int levelNumber;

    /// <summary>
    /// 1 while the blue light is showing, 2 while the red one is.
    /// </summary>
    int lightCode;

    float blinkTimer;

    bool lightsActive;

    // Use this for initialization
    void Start()
    {
        levelNumber = 1;
        // Level k can be reached only when flag k-1 is set. Example: with flags 0, 1 and 2 set and
        // 3 unset, the scan below ends on level 3 with the right arrow hidden.
        PlayerPrefs.SetInt("0LevelOpened", 1);
        // Resets the saved choice to index 0; each step NextLevel takes during the scan overwrites
        // it.
        PlayerPrefs.SetInt("ChoosedLevel", 0);
        for (int i = 0; i < 24; i++)
        {
            if (PlayerPrefs.GetInt(i + "LevelOpened") == 1)
            {
                NextLevel();
            }
            else
            {
                break;
            }
        }

        // The right arrow is hidden when the current level's own flag is unset, because NextLevel
        // would not advance past it.
        if (PlayerPrefs.GetInt(levelNumber + "LevelOpened") == 0)
        {
            rightButton.SetActive(false);
        }
        if (levelNumber == 1)
        {
            leftButton.SetActive(false);
        }


        RefreshLevelText();
    }


    // Update is called once per frame
    void Update()
    {
        if (lightsActive == true)
        {
            blinkTimer += Time.deltaTime;
            // Each 1.5 s of accumulated frame time swaps the lights and flips the code between 1
            // and 2.
            if (blinkTimer > 1.5f)
            {
                blinkTimer = 0f;
                if (lightCode == 1)
                {
                    blueLight.SetActive(false);
                    redLight.SetActive(true);
                    lightCode = 2;
                }
                else
                {
                    blueLight.SetActive(true);
                    redLight.SetActive(false);
                    lightCode = 1;
                }
            }
        }

    }

    public void NextLevel()
    {
        // Advancing needs the current level's flag. After the step, the new level's flag decides
        // whether the right arrow stays visible.
        if (PlayerPrefs.GetInt(levelNumber + "LevelOpened") == 1)
        {
            levelNumber += 1;
            if (PlayerPrefs.GetInt(levelNumber + "LevelOpened") == 0)
            {
                rightButton.SetActive(false);
            }
            RefreshLevelText();
            PlayerPrefs.SetInt("ChoosedLevel", levelNumber - 1);
        }

        if (levelNumber != 1)
        {
            leftButton.SetActive(true);
        }
    }

    public void PrevLevel()
    {
        if (levelNumber > 1)
        {
            // Going from level k back to k-1 always allows a step forward again, so a right arrow
            // hidden at k is shown again.
            if (PlayerPrefs.GetInt(levelNumber + "LevelOpened") == 0)
            {
                rightButton.SetActive(true);
            }
            levelNumber -= 1;
            RefreshLevelText();
            PlayerPrefs.SetInt("ChoosedLevel", levelNumber - 1);
        }
        if (levelNumber == 1)
        {
            leftButton.SetActive(false);
        }
    }

    /// <summary>
    /// Turning blinking on starts with blue and code 1, so the next swap shows red. Turning it off
    /// hides both lights.
    /// </summary>
    public void LightBlinkingButton()
    {
        if (lightsActive == false)
        {
            blueLight.SetActive(true);
            redLight.SetActive(false);
            lightCode = 1;
            lightsActive = true;
        }
        else
        {
            blueLight.SetActive(false);
            redLight.SetActive(false);
            lightsActive = false;
        }
    }


    void RefreshLevelText()
    {
        levelNumberText.GetComponent<Text>().text = "" + levelNumber;
        string tempPrizeText = "Prize";
        string tempLapsText = "Lap";

        // Labels stay in English unless the saved language is exactly "rus".
        if (PlayerPrefs.GetString("language") == "rus")
        {
            tempPrizeText = "Приз";
            tempLapsText = "Круги";
        }

        // The prize, lap and map arrays are indexed in parallel and need an entry for every
        // reachable level, with level 1 at index 0.
        GameObject mapTexture = transform.parent.GetComponent<MissionVisualParameters>().mapPicture;
        mapTexture.GetComponent<Image>().overrideSprite = transform.parent.GetComponent<MissionVisualParameters>().lapsMap[levelNumber - 1];
        levelPrizeText.GetComponent<Text>().text = tempPrizeText + " : " + transform.parent.GetComponent<MissionVisualParameters>().prizeMoney[levelNumber - 1] + "$";
        lapNumberText.GetComponent<Text>().text = tempLapsText + " : " + transform.parent.GetComponent<MissionVisualParameters>().lapsNumber[levelNumber - 1];
    }




}
