/*
 * Reads the saved "car_number" at start and destroys every entry of cars except the one at that
 * index, so the cars array must hold at least eleven entries.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class car_decor_s : MonoBehaviour {
	public GameObject[] cars;
	private float curr_car;
	private int i;

	public virtual void Start()
	{
		curr_car = PlayerPrefs.GetInt("car_number");
		for (i = 0; i < 11; i++)
		{
			if (i != curr_car)
			{
				Destroy(cars[i]);
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
	}
	public virtual void Main()
	{
	}
}
