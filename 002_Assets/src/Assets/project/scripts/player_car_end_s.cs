using UnityEngine;

[System.Serializable]
public class player_car_end_s : MonoBehaviour { // остов взорванной машины, за ним следит камера до восстановления машины.
	int i;
	public int car_mesh_number; // номер модели взорванной машины (задаётся сразу после создания).
	public GameObject[] meshes; // обгоревшие модели машин.

	public virtual void Start(){ // оставляем только модель своей машины.
		for (i = 0; i < meshes.Length; i++){
			if (i != car_mesh_number) Destroy(meshes[i]);
		}
	}
}
