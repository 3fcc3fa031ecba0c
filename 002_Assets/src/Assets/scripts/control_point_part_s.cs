using UnityEngine;

[System.Serializable]
public class control_point_part_s : MonoBehaviour { // точка полосы противника (теги "tag_control_point1".."5").
	public int index; // номер точки по ходу трассы, как у её контрольной точки.
	public int turn; // поворот на этой точке.
	public GameObject my_base; // контрольная точка (control_point_s), чей триггер засчитывает проезд.
}
