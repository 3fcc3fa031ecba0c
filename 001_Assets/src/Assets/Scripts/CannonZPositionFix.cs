/*
 * Each frame keeps only the local Y rotation and zeroes X and Z, so the object can only turn about
 * its vertical axis.
 */
using UnityEngine;

public class CannonZPositionFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void Update()
    {
        Vector3 temp = transform.localRotation.eulerAngles;
        transform.localRotation = Quaternion.Euler(0, temp.y, 0);
    }
	
}
