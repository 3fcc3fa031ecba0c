using UnityEngine;

[System.Serializable]
public class enemy_car_end_s : player_car_end_s { // остов взорванной машины противника: то же, со своими моделями.
}
