/*
 * Holds an allow_jump flag that set_allow_jump turns on. Nothing here clears it.
 */
using UnityEngine;

[System.Serializable]
public class tramplin_s : MonoBehaviour {
  public int allow_jump;
  
  
  public virtual void Start (){}
  
  public virtual void Update (){}
  
  public virtual void set_allow_jump (){
    allow_jump = 1;
  }
  
  
  public virtual void Main (){}
}
