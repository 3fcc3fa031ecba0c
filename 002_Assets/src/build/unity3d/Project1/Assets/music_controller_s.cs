/*
 * Starts the music on the first physics step rather than in Start. It picks a random track, or the
 * menu clip when in_menu is set. After sound_down is called, the volume fades on each step.
 */
using UnityEngine;

[System.Serializable]
public class music_controller_s : MonoBehaviour {
  public AudioClip[] music;
  AudioSource my_audio;
  int sound_low;
  public AudioClip sound_menu;
  public bool in_menu;
  int one_step;
  
  public virtual void Start (){}
  
  public virtual void FixedUpdate (){
    bool menu_expected = true;
    if (one_step == 0) {
      one_step = 1;
      my_audio = (AudioSource) (gameObject.GetComponent (typeof(AudioSource)));
      my_audio.clip = music[Random.Range (0, music.Length)];
      my_audio.Play ();
      my_audio.volume = PlayerPrefs.GetFloat ("music_value") / 100;
      // The random track starts first and is then replaced, so in the menu only sound_menu keeps
      // playing.
      if (in_menu == menu_expected) {
        my_audio.clip = sound_menu;
        my_audio.Play ();
        my_audio.volume = PlayerPrefs.GetFloat ("music_value") / 100;
      }
    }
    // At 0.05 per step, a volume of 1.0 fades out after about twenty steps.
    if (sound_low == 1 && my_audio.volume > 0) my_audio.volume = my_audio.volume - 0.05f;
  }
  
  public virtual void change_volume (){
    my_audio.volume = PlayerPrefs.GetFloat ("music_value") / 100;
  }
  
  public virtual void sound_down (){
    sound_low = 1;
  }
  
  
  public virtual void Main (){}
}
