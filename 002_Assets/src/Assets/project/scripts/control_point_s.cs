using UnityEngine;

[System.Serializable]
public class control_point_s : MonoBehaviour { // контрольная точка пути (тег "tag_control_point"), её триггер засчитывает проезд.
	public int index; // номер точки по ходу трассы (0 - у финиша).
}
