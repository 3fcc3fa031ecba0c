/*
 * When a collider whose parent is named player_car enters this trigger, activates the next block
 * of objects and hides the given one; an unassigned field is skipped.
 */
using UnityEngine;

public class ObjectsDinamicAppearingNode : MonoBehaviour {

    public GameObject nextObjectsBlock;
    public GameObject hideObjects;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Checks the collider's parent, not the collider itself, so the car's colliders must sit
        // directly under the player_car object.
        if (other.transform.parent.name == "player_car")
        {
            if (nextObjectsBlock != null)
            {
                nextObjectsBlock.SetActive(true);
            }
            if (hideObjects != null)
            {
                hideObjects.SetActive(false);
            }
        }

    }

}
