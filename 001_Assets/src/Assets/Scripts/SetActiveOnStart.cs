using UnityEngine;

public class SetActiveOnStart : MonoBehaviour {

    public bool activeOnStart;

	// Use this for initialization
	void Start () {
        // Start only runs on an active object, so this can only switch it off.
        gameObject.SetActive(activeOnStart);
	}

}
