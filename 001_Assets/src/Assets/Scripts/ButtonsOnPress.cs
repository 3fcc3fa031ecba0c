/*
 * The press handler shrinks this object to 95% scale; nothing here sets it back.
 */
using UnityEngine;

public class ButtonsOnPress : MonoBehaviour
{
    public GameObject loadingScreen;

    void Start()
    {

    }

    void Update()
    {
    }

    public void DecreaseButtonOnPress()
    {
        transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
    }
    
}
