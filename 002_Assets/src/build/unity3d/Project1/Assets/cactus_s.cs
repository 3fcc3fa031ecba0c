/*
 * Parents the cactus under flowers_set and stores it in the creator's all_flowers at slot
 * flower_count, then increments that count so the next plant gets the next slot.
 */
using UnityEngine;

[System.Serializable]
public class cactus_s : MonoBehaviour {
  
  GameObject flowers_set;
  flowers_creator_s flower_creator_s;

  
  public virtual void Start (){
    flowers_set = GameObject.Find ("flowers_set");
    transform.parent = flowers_set.transform;
    flower_creator_s = (GameObject.Find ("flowers_creator").GetComponent ("flowers_creator_s")) as flowers_creator_s;
    flower_creator_s.all_flowers[flower_creator_s.flower_count] = gameObject;
    flower_creator_s.flower_count = (flower_creator_s.flower_count + 1);
  }
  
  
  public virtual void Main (){}
}
