using UnityEngine;

public class CanvasGroupAlphaFader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (GetComponent<CanvasGroup>().alpha > 0)
        {
            // Fades per frame, not per second: about 100 frames from 1 to 0.
            GetComponent<CanvasGroup>().alpha -= 0.01f;
        }
	}
}
