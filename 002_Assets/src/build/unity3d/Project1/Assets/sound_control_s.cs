/*
 * Applies the stored sound_value setting to this object's AudioSource at start and whenever
 * refresh_volume is called. Unlike barrel_s, it does not divide the value by 100.
 */
using UnityEngine;

[System.Serializable]
public class sound_control_s : MonoBehaviour {
  float sound_value;
  
  
  public virtual void Start (){
    sound_value = PlayerPrefs.GetFloat ("sound_value");
    ( (AudioSource) (gameObject.GetComponent (typeof(AudioSource))) ).volume = sound_value;
  }
  
  public virtual void refresh_volume (){
    sound_value = PlayerPrefs.GetFloat ("sound_value");
    ( (AudioSource) (gameObject.GetComponent (typeof(AudioSource))) ).volume = sound_value;
  }
  
  
  public virtual void Main (){}
}
