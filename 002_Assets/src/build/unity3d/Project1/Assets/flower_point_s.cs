/*
 * Spawns one plant at this marker, then removes the marker and its helper quad. There is about a
 * one in twenty chance of a cactus; otherwise a random all_flowers entry is used. Only the plant's
 * x scale is then varied.
 */
using UnityEngine;

[System.Serializable]
public class flower_point_s : MonoBehaviour {
  public GameObject[] all_flowers;
  float rand;
  public GameObject help_quad;
  public GameObject cactus;
  GameObject my_obj;
  
  public virtual void Start (){
    if (Random.value > 0.95f) {
      my_obj = GameObject.Instantiate (cactus, transform.position, transform.rotation);
      my_obj.transform.rotation = Quaternion.Euler (270, 0, 0);
      Destroy (help_quad);
    }
    else {
      // The integer Random.Range excludes its upper bound, so rand runs from 1 to Length and the
      // minus one below gives a valid index.
      rand = Random.Range (0, all_flowers.Length) + 1;
      my_obj = (GameObject.Instantiate (all_flowers[(int)(rand - 1)], transform.position, transform.rotation));
      Destroy (help_quad);
    }
    float shrunk_x = my_obj.transform.localScale.x * 0.7f;
    Vector3 shrunk_scale = my_obj.transform.localScale;
    shrunk_scale.x = shrunk_x;
    (my_obj.transform.localScale) = shrunk_scale;
    // Example: an x of 1 shrinks to 0.7, then grows to between 0.7 and 0.7 + 0.91 = 1.61. y and z
    // keep their prefab values.
    float grown_x = my_obj.transform.localScale.x + Random.value * (my_obj.transform.localScale.x * 1.3f);
    Vector3 grown_scale = my_obj.transform.localScale;
    grown_scale.x = grown_x;
    (my_obj.transform.localScale) = grown_scale;
    my_obj.transform.localScale = (new Vector3 (my_obj.transform.localScale.x, my_obj.transform.localScale.y, my_obj.transform.localScale.z));
    Destroy (gameObject);
  }
  
  public virtual void FixedUpdate (){}
  
  
  public virtual void Main (){}
}
