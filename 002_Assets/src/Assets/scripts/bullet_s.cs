using UnityEngine;

[System.Serializable]
public class bullet_s : MonoBehaviour {
	public float damage; // урон снаряда (делится на броню цели).
	public float speed; // скорость полёта за кадр.
	public int shocker; // 1 - электрошокер (bullet5), иначе - 0.
	GameObject target; // машина, в которую летит снаряд.
	string main_name; // имя машины, которая выстрелила.

	public virtual void get_target(GameObject value){
		target = value;
	}

	public virtual void get_main(string value){
		main_name = value;
	}

	public virtual void FixedUpdate(){ // летим к цели, при попадании - урон и удаляем снаряд.
		if (Vector3.Distance(transform.position, target.transform.position) <= speed){
			if (main_name == "player_car") target.SendMessage("hp_down_by_player", damage);
			else target.SendMessage("hp_down", damage);
			if (shocker == 1) target.SendMessage("bullet5_shock");
			Destroy(gameObject);
		} else {
			transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
			transform.position = transform.position + transform.forward * speed;
		}
	}
}
