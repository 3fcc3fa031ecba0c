/*
 * At start, scales the emitter size and velocities of every child particle emitter by size, then
 * destroys its own object after destroy_time fixed steps.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class particle_resizer_s : MonoBehaviour {
	public float size;
	private Component[] all_obj;
	private int i;
	private ParticleEmitter my_emitter;
	private ParticleAnimator my_animator;
	public float destroy_time;
	private int step;

	public particle_resizer_s()
	{
		size = 1;
	}
	public virtual void Start()
	{
		all_obj = this.gameObject.GetComponentsInChildren(typeof(Transform));
		for (i = 0; i < all_obj.Length; i++)
		{
			// Skips itself and children named not_particle or not_particle2; every other child is
			// expected to carry a ParticleEmitter.
			if (all_obj[i].gameObject != this.gameObject && all_obj[i].name != "not_particle" && all_obj[i].name != "not_particle2")
			{
				my_emitter = all_obj[i].GetComponent<ParticleEmitter>();
				// Sizes and both velocities are scaled by the same factor so the effect keeps its
				// shape, e.g. size 2 doubles each.
				my_emitter.maxSize = my_emitter.maxSize * size;
				my_emitter.minSize = my_emitter.minSize * size;
				Vector3 rnd_velocity = my_emitter.rndVelocity;
				rnd_velocity.x = rnd_velocity.x * size;
				rnd_velocity.y = rnd_velocity.y * size;
				rnd_velocity.z = rnd_velocity.z * size;
				my_emitter.rndVelocity = rnd_velocity;
				Vector3 local_velocity = my_emitter.localVelocity;
				local_velocity.x = local_velocity.x * size;
				local_velocity.y = local_velocity.y * size;
				local_velocity.z = local_velocity.z * size;
				my_emitter.localVelocity = local_velocity;
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
		step++;
		// Compares a step counter to a float, so it fires only when destroy_time is a whole
		// number, e.g. 50 destroys after 50 fixed steps.
		if (step == destroy_time)
		{
			Destroy(this.gameObject);
		}
	}
	public virtual void Main()
	{
	}
}
