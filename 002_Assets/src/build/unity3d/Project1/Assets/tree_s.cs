/*
 * Gives a tree a random uniform size and yaw. The size is 0.6 times its x scale plus up to 3, so
 * an x of 1 gives 0.6 to 3.6.
 */
using UnityEngine;

[System.Serializable]
public class tree_s : MonoBehaviour {
  float scale;
  
  
  public virtual void Start (){
    scale = transform.localScale.x;
    scale *= 0.6f;
    scale += Random.value * 3;
    transform.localScale = (new Vector3 (scale, scale, scale));
    transform.rotation = Quaternion.Euler (0, Random.value * 360, 0);
  }
  
  
  public virtual void Main (){}
}
