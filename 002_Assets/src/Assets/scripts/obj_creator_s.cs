/*
 * Spawns a copy of obj at this object's position and rotation each time the C key goes down.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class obj_creator_s : MonoBehaviour {
	public GameObject obj;

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if(Input.GetKeyDown("c"))
		{
		Instantiate(obj, this.transform.position, this.transform.rotation);
		}
	}
	public virtual void Main()
	{
	}
}
