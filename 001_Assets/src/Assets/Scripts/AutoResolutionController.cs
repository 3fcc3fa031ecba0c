/*
 * Measures frame rate over half-second windows. From ten seconds after start, if the rate stays
 * below 16 for a full second, it sets the saved resolution values to 0 and shows the
 * SettingsHintText object. The saved DeclineResolutionIncluded flag limits this to one downgrade.
 */
using UnityEngine;

public class AutoResolutionController : MonoBehaviour {

    int m_frameCounter = 0;
    float m_timeCounter = 0.0f;
    float m_lastFramerate = 0.0f;
    public float m_refreshTime = 0.5f;


    bool allowDecline;
    bool timerAcitve;
    float timer;

    // Use this for initialization
    void Start () {
        // Until AllowDecl runs, ten seconds after start, no downgrade check happens.
        Invoke("AllowDecl", 10f);
    }
	
	// Update is called once per frame
	void Update () {
        if (m_timeCounter < m_refreshTime)
        {
            m_timeCounter += Time.deltaTime;
            m_frameCounter++;
        }
        else
        {
            // Frames divided by elapsed time; for example, 30 frames in 0.5 s gives 60.
            m_lastFramerate = m_frameCounter / m_timeCounter;
            m_frameCounter = 0;
            m_timeCounter = 0.0f;
        }

        if (PlayerPrefs.GetInt("DeclineResolutionIncluded") == 0 && allowDecline == true)
        {
            if (m_lastFramerate < 16)
            {
                timerAcitve = true;
            }
            else
            {
                // Any window at or above 16 resets the timer, so the low rate must last without a
                // break.
                timerAcitve = false;
                timer = 0f;
            }

            if (timerAcitve == true)
            {
                timer += Time.deltaTime;
            }
            if (timer >= 1)
            {
                GameObject.Find("SettingsHintText").GetComponent<CanvasGroup>().alpha = 1f;
                PlayerPrefs.SetFloat("resolution", 0.0f);
                PlayerPrefs.SetInt("ResolutionCode", 0);
                PlayerPrefs.SetInt("DeclineResolutionIncluded", 1);
            }
        }
    }

    void AllowDecl()
    {
        allowDecline = true;
    }
}
