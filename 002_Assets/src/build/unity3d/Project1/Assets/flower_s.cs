/*
 * Drops a flower to ground level and registers it under flowers_set and in the creator's
 * all_flowers, as the cactus does. Every twentieth physics step it copies the camera's yaw if the
 * camera is within 150 units.
 */
using UnityEngine;

[System.Serializable]
public class flower_s : MonoBehaviour {
  
  GameObject my_camera;
  int i;
  int q;
  GameObject flowers_set;
  flowers_creator_s flower_creator_s;
  
  public virtual void Start (){
    int ground_y = 0;
    Vector3 ground_position = transform.position;
    ground_position.y = ground_y;
    (transform.position) = ground_position;
    my_camera = GameObject.Find ("real_camera");
    flowers_set = GameObject.Find ("flowers_set");
    transform.parent = flowers_set.transform;
    flower_creator_s = (GameObject.Find ("flowers_creator").GetComponent ("flowers_creator_s")) as flowers_creator_s;
    flower_creator_s.all_flowers[flower_creator_s.flower_count] = gameObject;
    flower_creator_s.flower_count = (flower_creator_s.flower_count + 1);
  }
  
  public virtual void FixedUpdate (){
    // q counts physics steps and resets at 20. Only the yaw is copied, so the flower stays
    // upright.
    q = q + 1;
    if (q == 20) {
      q = 0;
      if (Vector3.Distance (transform.position, my_camera.transform.position) < 150) transform.rotation = Quaternion.Euler (0, my_camera.transform.rotation.eulerAngles.y, 0);
    }
  }
  
  
  public virtual void Main (){}
}
