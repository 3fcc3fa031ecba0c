/*
 * Handles mission menu buttons. Start forwards to the press method on the object named
 * button_start; the other two handlers load the garage and shop scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MissionMenuButtons : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        
    }


    public void StartRace()
    {
        GameObject.Find("button_start").GetComponent<button_start_s>().press();
    }

    public void Garage()
    {
        SceneManager.LoadScene("scene_garage");
    }

    public void Shop()
    {
        SceneManager.LoadScene("scene_shop");
    }

}
