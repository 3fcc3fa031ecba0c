/*
 * Plays the cop animation two seconds after start and again whenever something enters this
 * trigger. It does this by setting StopCarAnim to 1, then back to 0 one second later.
 */
using UnityEngine;

public class CopAnimationTrigger : MonoBehaviour
{
    public GameObject copObject;

	// Use this for initialization
	void Start () {
        Invoke("PlayCopAnimation", 2f);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void PlayCopAnimation()
    {
        copObject.GetComponent<Animator>().SetInteger("StopCarAnim", 1);
        Invoke("RefreshAnimationState", 1f);
    }

    void RefreshAnimationState()
    {
        copObject.GetComponent<Animator>().SetInteger("StopCarAnim", 0);
    }

    public void OnTriggerEnter(Collider other)
    {
        PlayCopAnimation();
    }
}
