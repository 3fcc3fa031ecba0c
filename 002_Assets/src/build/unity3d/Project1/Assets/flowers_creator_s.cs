/*
 * Holds the shared flower registry. Plant scripts write into all_flowers at flower_count and
 * increment it. Its update methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class flowers_creator_s : MonoBehaviour {
  int i;
  int i2;
  public GameObject flower_point;
  public float dist_from_road;
  public float flowers_on_point;
  public int volume;
  GameObject[] all_points;
  GameObject curr_flower;
  public float rand_dist_from_road;
  int rel;
  player_car_s player_car_s;
  public GameObject[] all_flowers;
  public int flower_count;
  int verefy_rel;
  public string without;
  
  public flowers_creator_s (){
    // The array is sized once, to 100000 slots, so registering code can index it directly at
    // flower_count.
    all_flowers = new GameObject[100000];
  }
  
  
  public virtual void Start (){}
  
  
  public virtual void FixedUpdate (){}
  
  
  public virtual void Main (){}
}
