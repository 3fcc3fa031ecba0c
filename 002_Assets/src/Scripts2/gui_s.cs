/*
 * Runs the race HUD: it drives the start countdown, keeps the running order and draws the
 * standings list and lap counter. FixedUpdate counts ticks from scene start, spawning countdown_s
 * objects and at tick 400 sending start_race_now to the player and every tag_enemy object, and
 * each tick rebuilds places from passed_point values. OnGUI draws places and the lap numbers that
 * add_lap and set_max_lap update. Start must run first to cache the enemy and player scripts.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class gui_s : MonoBehaviour
{
    private int i;
    private int i2;
    private int i3;
    private player_car_s player_car_s;
    private enemy_s car1_s;
    private enemy_s car2_s;
    private enemy_s car3_s;
    private enemy_s car4_s;
    private enemy_s car5_s;
    public GUIStyle font;
    public GUIStyle font_shadow;
    private float point_count;
    private enemy_s[] enemy_s = new enemy_s[5];
    private float[] arr = new float[6];
    private float[] arr2 = new float[6];
    public string[] places = new string[6];
    private int total_enemy;
    private GameObject[] all_enemy;
    public Texture2D text_back;
    private float back_x;
    private float back_y;
    private float back_width;
    private float back_height;
    private float scale;
    private string curr_text;
    private float one_pix;
    public GameObject countdown;
    private int countdown_rel;
    public GameObject black_border;
    public int max_lap;
    public int curr_lap;
    public GUIStyle lap_font;
    public GUIStyle lap_font_shadow;
    private float lap_x;
    private float lap_y;
    private float lap_width;
    private float lap_height;
    private controller_s my_controller_s;
    private Light my_light;
    private string language;
    public GameObject pause_button;

    public virtual void Start()
    {
        language = PlayerPrefs.GetString("language");
        // enemy_s has 5 slots and arr 6 including the player, so the scene is expected to have at
        // most five tag_enemy objects.
        all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
        i = 0;
        for (; i < Extensions.get_length(all_enemy); i++)
            enemy_s[i] = (enemy_s)all_enemy[i].GetComponent("enemy_s");
        player_car_s = (player_car_s)GameObject.Find("player_car").GetComponent("player_car_s");
        total_enemy = Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_enemy"));
        my_controller_s = (controller_s)GameObject.Find("controller").GetComponent("controller_s");
        back_height = 27;
        back_width = back_height * 6.5f;
        scale = 1000;
        Instantiate(pause_button, Vector3.zero, Quaternion.identity);
    }

    public virtual void FixedUpdate()
    {
        countdown_rel++;
        // Steps 1 to 3 appear every 100 fixed ticks; set_number is called at once so texture and
        // sound are set before the new object's first tick.
        if (countdown_rel == 100)
            ((countdown_s)Instantiate(countdown, Vector3.zero, Quaternion.identity).GetComponent("countdown_s")).set_number(1);
        if (countdown_rel == 200)
            ((countdown_s)Instantiate(countdown, Vector3.zero, Quaternion.identity).GetComponent("countdown_s")).set_number(2);
        if (countdown_rel == 300)
            ((countdown_s)Instantiate(countdown, Vector3.zero, Quaternion.identity).GetComponent("countdown_s")).set_number(3);
        if (countdown_rel == 400)
        {
            ((countdown_s)Instantiate(countdown, Vector3.zero, Quaternion.identity).GetComponent("countdown_s")).set_number(4);
            player_car_s.SendMessage("start_race_now");
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("tag_enemy");
            i = 0;
            for (; i < Extensions.get_length(enemies); i++)
                enemies[i].SendMessage("start_race_now");
        }
        // One tick after the start, if allow_speed_ef is 1, a fire border and a start message are
        // shown; set_fast_text goes by SendMessage to components on this same object.
        if ((countdown_rel == 401) && (player_car_s.allow_speed_ef == 1))
        {
            ((black_border_s)Instantiate(black_border, Vector3.zero, Quaternion.identity).GetComponent("black_border_s")).set_fire();
            if (language == "eng")
                gameObject.SendMessage("set_fast_text", "PERFECT START!");
            else
                gameObject.SendMessage("set_fast_text", "СУПЕР СТАРТ!");
        }
        one_pix = (Screen.height * 0.02f);
        back_x = Screen.width - back_width - one_pix;
        back_y = one_pix;
        scale = Screen.height * 0.0012f;
        i = 0;
        for (; i < total_enemy; i++)
            arr[i] = enemy_s[i].passed_point;
        // The player's progress sits after the enemies at index total_enemy, which the name lookup
        // below relies on.
        arr[total_enemy] = player_car_s.passed_point;
        point_count = 0;
        i2 = 0;
        // Selection by repeated maximum: each pass picks the highest remaining passed_point (>=,
        // so on equal values the later index wins), writes that racer's name into places[i2], then
        // marks every entry with that value -1. Example with arr [3, 7, 5] and the player last:
        // places becomes enemy 1, the player, enemy 0.
        while (i2 < (total_enemy + 1))
        {
            point_count = 0;
            i = 0;
            for (; i < (total_enemy + 1); i++)
                if (!(arr[i] < point_count))
                {
                    point_count = arr[i];
                    arr2[i2] = arr[i];
                    if (i == total_enemy)
                        places[i2] = player_car_s.driver_name;
                    else
                        places[i2] = enemy_s[i].driver_name;
                }
            i = 0;
            // Tied entries all drop out in one pass, so the last passes find nothing at or above 0
            // and those places slots keep their previous names.
            for (; i < (total_enemy + 1); i++)
                if (arr[i] == point_count)
                    arr[i] = -1;
            i2++;
        }
        lap_x = back_x;
        // Lap text sits directly under the standings rows, one back_height per racer.
        lap_y = back_y + (total_enemy + 1) * back_height;
        lap_width = back_width;
        lap_height = back_width * 10;
        scale = Screen.height * 0.0017f;
    }

    public virtual void OnGUI()
    {
        // Scales about the top-right corner, so the fixed 27-pixel rows grow with screen height.
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(Screen.width - one_pix, one_pix));
        i = 0;
        // The loop body draws each row's background 150 pixels wider to the left; the iterator
        // clause then builds the row text and draws a shadow 2 pixels down-right before the text
        // itself.
        for (; i < (total_enemy + 1); curr_text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("    ", (i + 1).ToString()), ": "), places[i]), GUI.Label(new Rect(back_x - 150 + 2, 2 + back_y + i * back_height, back_width, back_height), curr_text, font_shadow), GUI.Label(new Rect(back_x - 150, back_y + i * back_height, back_width, back_height), curr_text, font), i++)
            GUI.DrawTexture(new Rect(back_x - 150, back_y + i * back_height, back_width + 150, back_height), text_back);
        if (language == "eng")
        {
            // Shadow label drawn 3 pixels down-right first, then the main label over it.
            GUI.Label(new Rect(lap_x + 3, lap_y + 3, lap_width, lap_height), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("LAP: ", curr_lap.ToString()), "/"), max_lap.ToString()), lap_font_shadow);
            GUI.Label(new Rect(lap_x, lap_y, lap_width, lap_height), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("LAP: ", curr_lap.ToString()), "/"), max_lap.ToString()), lap_font);
        }
        else
        {
            GUI.Label(new Rect(lap_x + 3, lap_y + 3, lap_width, lap_height), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("круги: ", curr_lap.ToString()), "/"), max_lap.ToString()), lap_font_shadow);
            GUI.Label(new Rect(lap_x, lap_y, lap_width, lap_height), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("круги: ", curr_lap.ToString()), "/"), max_lap.ToString()), lap_font);
        }
    }

    public virtual void add_lap()
    {
        curr_lap++;
    }

    public virtual void set_max_lap(int value)
    {
        max_lap = value;
    }

    public virtual void Main()
    {
    }
}
