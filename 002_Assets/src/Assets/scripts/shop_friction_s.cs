using System;
using UnityEngine;

[Serializable]
public class shop_friction_s : shop_defense_s { // полоса сцепления: как полоса брони, по правилу шин player_car_s
	public shop_friction_s()
	{
		lvl_key = "lvl_tire";
		line = 2;
	}

	public virtual void set_tire(float value)
	{
		lvl = value;
	}

	protected override float get_value()
	{
		float friction = 0.1f + car_mesh_number * 0.005f;
		return friction + friction * 0.4f / 10 * lvl;
	}
}
