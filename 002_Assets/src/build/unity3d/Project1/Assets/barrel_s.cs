/*
 * Turns a barrel into a one-shot blast. The first call to up spawns an explosion effect and a
 * sound object at the barrel's position, then removes the barrel. The sound's volume comes from
 * the stored setting.
 */
using UnityEngine;

[System.Serializable]
public class barrel_s : MonoBehaviour {
  int start;
  float speed;
  public GameObject exp;
  int step;
  public GameObject sound_barrel;
  float sound_value;
  GameObject my_sound_barrel;
  
  public virtual void Start (){
    name = "barrel";
    // The stored setting is divided by 100, so a saved 80 gives a volume of 0.8.
    sound_value = PlayerPrefs.GetFloat ("sound_value") / 100;
  }
  
  public virtual void FixedUpdate (){
    if (start == 1) {
      GetComponent<Rigidbody>().MovePosition ((transform.position + (new Vector3 (0, speed, 0))));
      if (speed > 0) {
        speed -= 0.1f;
        transform.Rotate ((speed * 50), (speed * 50), (speed * 50));
      }
    }
  }
  
  public virtual void up (float value){
    // start guards against repeat calls, so only the first call to up spawns anything.
    if (start == 0) {
      start = 1;
      speed = value;
      Destroy ((GameObject.Instantiate (exp, transform.position, Quaternion.Euler (0, 0, 0))), 1);
      // Destroy waits until the end of the frame, so the sound lines after it still run.
      Destroy (gameObject);
      my_sound_barrel = GameObject.Instantiate (sound_barrel, transform.position, Quaternion.Euler (0, 0, 0));
      ( (AudioSource) (my_sound_barrel.GetComponent (typeof(AudioSource))) ).volume = sound_value;
      Destroy (my_sound_barrel, 1);
    }
  }
  
  public virtual void change_volume (){
    sound_value = PlayerPrefs.GetFloat ("sound_value") / 100;
  }
  
  public virtual void Main (){}
}
