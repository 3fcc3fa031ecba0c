/*
 * Holds a public array of GameObject slots, sized to twelve in the constructor; every method body
 * is empty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class decor_controller_s : MonoBehaviour {
	public GameObject[] objets;

	public decor_controller_s()
	{
		objets = new GameObject[12];
	}
	public virtual void Start()
	{
	}
	
	public virtual void FixedUpdate()
	{
	}
	public virtual void Main()
	{
	}
}
