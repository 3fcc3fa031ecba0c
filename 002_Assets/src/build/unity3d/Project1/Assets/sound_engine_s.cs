/*
 * Drives the player car's engine, tire and scratch sounds from input and from fields of
 * player_car_s. Start caches three AudioSources and the car script, which it finds by name. Update
 * sets the engine pitch from speed and spawns a start-up sound when the throttle key is pressed.
 * FixedUpdate ramps the loop volume with the throttle, runs the tire squeal from a steering
 * counter, and sets the scratch level from damage_rel.
 */
using UnityEngine;

[System.Serializable]
public class sound_engine_s : MonoBehaviour {
  float sound_value;
  GameObject my_sound_engine_start;
  public GameObject sound_engine_start;
  AudioSource sound_engine_loop;
  public GameObject sound_engine_loop_obj;
  player_car_s player_car_s;
  public GameObject sound_tire_obj;
  AudioSource sound_tire;
  int turn_time;
  public GameObject sound_scratch_obj;
  AudioSource sound_scratch;
  
  public virtual void Start (){
    sound_value = PlayerPrefs.GetFloat ("sound_value");
    sound_scratch = (AudioSource) (sound_scratch_obj.GetComponent (typeof(AudioSource)));
    sound_engine_loop = (AudioSource) (sound_engine_loop_obj.GetComponent (typeof(AudioSource)));
    sound_tire = (AudioSource) (sound_tire_obj.GetComponent (typeof(AudioSource)));
    player_car_s = (GameObject.Find ("player_car").GetComponent ("player_car_s")) as player_car_s;
    sound_engine_loop.volume = sound_value;
    sound_engine_loop.pitch = 0.5f;
  }
  
  public virtual void Update (){
    // During the race, pitch follows speed: a speed of 0.4 gives 0.9, and a speed of zero or less
    // leaves the pitch unchanged. Before the race, first_speed drives it more steeply: 0.5 gives
    // 1.7.
    if (player_car_s.start_race == 1) {
      if (player_car_s.speed > 0) sound_engine_loop.pitch = 0.5f + player_car_s.speed;
    }
    else if (player_car_s.first_speed > 0) sound_engine_loop.pitch = 1 + player_car_s.first_speed * 1.4f;
    else sound_engine_loop.pitch = 0.5f;
    // The start-up sound plays only on a fresh key press, while timeScale is 1 and speed is below
    // 0.3. It is parented to this object and destroyed after two seconds.
    if (Input.GetKeyDown ("w") || Input.GetKeyDown (KeyCode.UpArrow)) if (Time.timeScale == 1 && !(player_car_s.speed >= 0.3f)) {
      my_sound_engine_start = GameObject.Instantiate (sound_engine_start, transform.position, transform.rotation);
      my_sound_engine_start.transform.parent = transform;
      ( (AudioSource) (my_sound_engine_start.GetComponent (typeof(AudioSource))) ).volume = sound_value;
      Destroy (my_sound_engine_start, 2);
    }
  }
  
  public virtual void FixedUpdate (){
    if (Input.GetKey ("w") || Input.GetKey (KeyCode.UpArrow) || Input.GetAxis ("Mouse Y") < -0.001f || player_car_s.android_acceleration == 1) {
      // The throttle raises the loop by 0.02 per step up to about 70% of sound_value. Coasting
      // lowers it by 0.02 per step toward half of sound_value.
      if (sound_engine_loop.volume < sound_value * 0.7f) sound_engine_loop.volume += 0.02f;
    }
    else if (player_car_s.speed > 0) {
      Debug.Log ("sound = " + PlayerPrefs.GetFloat ("sound_value"));
      if (sound_engine_loop.volume > sound_value / 2) sound_engine_loop.volume -= 0.02f;
    }
    if (player_car_s.start_race == 1) {
      if (!(player_car_s.speed <= 0.5f) && player_car_s.grave == 0) {
        // turn_time counts steering steps. Holding both directions adds two per step.
        if (Input.GetKey ("a") || Input.GetKey (KeyCode.LeftArrow) || Input.GetAxis ("Mouse X") < -0.001f || player_car_s.android_left == 1) turn_time = turn_time + 1;
        if (Input.GetKey ("d") || Input.GetKey (KeyCode.RightArrow) || Input.GetAxis ("Mouse X") > 0.001f || player_car_s.android_right == 1) turn_time = turn_time + 1;
        if (!Input.GetKey ("a") && !Input.GetKey ("d") && !Input.GetKey (KeyCode.LeftArrow) && !Input.GetKey (KeyCode.RightArrow) && !(Input.GetAxis ("Mouse X") <= -0.001f) && !(Input.GetAxis ("Mouse X") >= 0.001f) && player_car_s.android_left == 0 && player_car_s.android_right == 0) turn_time = 0;
        // The squeal starts when the count is exactly 2. The count wraps to 0 at 300, so a long
        // turn fades for one step and then restarts the squeal.
        if (turn_time == 2) {
          sound_tire.volume = sound_value;
          sound_tire.Play ();
        }
        if (turn_time == 300) turn_time = 0;
        // With no steering the count stays at zero, and the squeal fades by 0.05 per step. It
        // stops once the volume is no longer above zero.
        if (turn_time == 0 && sound_tire.volume > 0) {
          sound_tire.volume = sound_tire.volume - 0.05f;
          if (!(sound_tire.volume > 0)) sound_tire.Stop ();
        }
      }
      else if (sound_tire.volume > 0) {
        sound_tire.volume = sound_tire.volume - 0.05f;
        if (!(sound_tire.volume > 0)) sound_tire.Stop ();
      }
      // A stopped car snaps the loop back to idle pitch and half volume, overriding the ramp
      // above.
      if (!(player_car_s.speed > 0)) {
        sound_engine_loop.pitch = 0.5f;
        sound_engine_loop.volume = sound_value / 2;
      }
      // While damage_rel is below 3, the scratch holds at sound_value. Otherwise it fades by 0.1
      // per step.
      if (player_car_s.damage_rel < 3) sound_scratch.volume = sound_value;
      else if (sound_scratch.volume > 0) sound_scratch.volume = sound_scratch.volume - 0.1f;
    }
  }
  
  public virtual void play_engine_start (){
    // Repeats the start-up spawn. Unlike Update, it checks for a held throttle, the mouse, or the
    // car's android_acceleration flag rather than a fresh key press.
    if (Input.GetKey ("w") || Input.GetKey (KeyCode.UpArrow) || Input.GetAxis ("Mouse Y") < -0.001f || player_car_s.android_acceleration == 1) {
      my_sound_engine_start = GameObject.Instantiate (sound_engine_start, transform.position, transform.rotation);
      my_sound_engine_start.transform.parent = transform;
      ( (AudioSource) (my_sound_engine_start.GetComponent (typeof(AudioSource))) ).volume = sound_value;
      Destroy (my_sound_engine_start, 2);
    }
  }
  
  public virtual void refresh_volume (){
    sound_value = PlayerPrefs.GetFloat ("sound_value");
    // Sets the loop to full sound_value. It stays there until coasting or a stop lowers it.
    sound_engine_loop.volume = sound_value;
  }
  
  
  public virtual void Main (){}
}
