/*
 * Drives one computer-controlled combat racer: it follows a looped chain of waypoints, steers
 * toward the next one, varies its racing line, shoots at visible rivals, takes damage and recovers
 * when stuck or fallen. Start fixes the car's stats, weapon, display name and target list, and
 * FixedUpdate then runs the whole per-tick loop once start_race_now has set the race flag.
 * Waypoints are built lazily by track_init on the first racing tick. Passage through waypoints is
 * detected by OnTriggerStay filling a small trigger buffer that FixedUpdate reads and clears every
 * racing tick. Ground contact, collision slowdown and barrel hits come from OnCollisionStay, and
 * incoming damage arrives through hp_down, hp_down_by_player and bullet5_shock.
 */
#pragma warning disable 1591


using UnityEngine;

[System.Serializable]
public class enemy_s : UnityEngine.MonoBehaviour {
    [UnityEngine.HeaderAttribute(">>>>>---GAMEPLAY VARIABLES")]
    public string driver_name;
    private int i;
    private int i2;
    private GameObject[] all_points;
    private GameObject[] all_points1;
    private GameObject[] all_points2;
    private GameObject[] all_points3;
    private GameObject[] all_points4;
    private GameObject[] all_points5;
    private int current_point;
    /// <summary>
    /// Active racing line, indexed by waypoint order; entries may be overwritten with the matching
    /// entry of one of the five lane arrays below, so the line can change from lap to lap.
    /// </summary>
    private Vector3[] array_points = new Vector3[200];
    private Vector3[] array_points1 = new Vector3[200];
    private Vector3[] array_points2 = new Vector3[200];
    private Vector3[] array_points3 = new Vector3[200];
    private Vector3[] array_points4 = new Vector3[200];
    private Vector3[] array_points5 = new Vector3[200];
    /// <summary>
    /// Filled by track_init from each waypoint's turn value, in the same order as array_points.
    /// </summary>
    private int[] array_turn = new int[200];
    private string[] driver_name_array = new string[22];
    private int points_count;
    private control_point_part_s curr_point_s;
    private int index_value;
    private Vector3 to_look;
    private Rigidbody my_rigidbody;
    /// <summary>
    /// Position of the last waypoint reached; Vector3.zero means none yet, and the stuck reset then
    /// falls back to the finish object.
    /// </summary>
    private Vector3 save_point;
    /// <summary>
    /// Counts ticks spent too slow or below height zero; at 200 the car is put back on the track.
    /// </summary>
    private int reset_position;
    private Vector3 pre_pos;
    private Vector3 curr_pos;
    private Vector3 speed_pos;
    private int pos_rel;
    /// <summary>
    /// Sum of the absolute x, y and z displacement over four physics ticks, used as a cheap speed
    /// estimate for stuck detection.
    /// </summary>
    private float abs_speed;
    private float max_speed;
    public float max_car_speed;
    public float acceleration;
    /// <summary>
    /// Set from the game object name (1 to 5); selects this car's own waypoint tag and names its
    /// rotation helper object.
    /// </summary>
    private int car_number;
    public float player_is_target_random;
    public bool attack_only_player;
    public float shot_rel;
    /// <summary>
    /// Makes track_init run only once, on the first racing tick.
    /// </summary>
    private int start_in_step;
    private int close_to_point;
    private Vector3 dir;
    private RaycastHit grave_ray;
    private GameObject my_rot_obj;
    /// <summary>
    /// Cleared to 0 every racing tick and set to 1 by OnCollisionStay while touching the road, so
    /// it reflects contact from the most recent physics step.
    /// </summary>
    private int ground;
    /// <summary>
    /// Fraction per tick by which the movement heading catches up with the body heading; lower
    /// values make the car slide further before following its nose.
    /// </summary>
    public float skid_balance = 0.1f;
    public int car_mesh_number;
    private GameObject[] wheels = new GameObject[4];
    private GameObject wheel1;
    private GameObject wheel2;
    private Component[] my_children;
    private int step;
    /// <summary>
    /// Front-wheel steer angle in degrees, clamped to plus or minus 40 before being applied to the
    /// wheel meshes.
    /// </summary>
    private float q;
    /// <summary>
    /// Set by OnTriggerStay while inside the finish trigger; it stands in for a collider check when
    /// the target waypoint is index 0.
    /// </summary>
    private int coll_with_finish;
    private player_car_s player_car_s;
    private controller_s controller_s;
    private GameObject cannon;
    private Quaternion cannon_rot;
    /// <summary>
    /// Weapon type 1 to 8, taken as car_mesh_number + 1; picks the cannon child, bullet prefab,
    /// muzzle flash, sound and firing schedule.
    /// </summary>
    private int my_cannon;
    public float my_armor;
    /// <summary>
    /// Slot 0 holds the player; the remaining slots hold the other enemy cars, so at most four
    /// rivals fit.
    /// </summary>
    private GameObject[] targets = new GameObject[5];
    private GameObject[] all_enemy;
    /// <summary>
    /// Number of filled slots in targets, starting at 1 for the player.
    /// </summary>
    private int enemy_arr_count = 1;
    private GameObject curr_target;
    private int target_rel;
    private float target_dist;
    private RaycastHit[] target_ray = new RaycastHit[5];
    private GameObject[] target_in_ray = new GameObject[5];
    private int in_ray_count;
    private float random_enemy;
    /// <summary>
    /// Ticks between target searches; re-rolled after each search as 40 plus a random share of
    /// shot_rel.
    /// </summary>
    private float my_shot_rel;
    /// <summary>
    /// Zero when idle; otherwise a tick counter for the current burst, with shots fired at fixed
    /// counts per weapon type.
    /// </summary>
    private int start_shot;
    private GameObject bullet_point;
    public float hydra;
    [UnityEngine.HeaderAttribute(">>>>>---CONTROL VARIABLES")]
    public float speed;
    public Vector2 my_2d_pos;
    public GameObject rot_obj;
    public GameObject[] meshes;
    public GameObject bullet1;
    public GameObject bullet2;
    public GameObject bullet3;
    public GameObject bullet4;
    public GameObject bullet5;
    public GameObject bullet6;
    public GameObject bullet7;
    public GameObject bullet8;
    /// <summary>
    /// Race progress: the integer part grows by one per waypoint reached, and Start seeds a random
    /// fraction below 0.1 so cars with equal counts still compare unequally.
    /// </summary>
    public float passed_point;
    /// <summary>
    /// While 0 the car races; any other value switches FixedUpdate to the coasting branch.
    /// </summary>
    public int was_finish;
    public GameObject[] bullets_flash = new GameObject[5];
    private GameObject bullet;
    private Collider my_collider_obj;
    /// <summary>
    /// Health from 1 down to 0; when it reaches 0 or below, FixedUpdate spawns the wreck and resets
    /// it to 1.
    /// </summary>
    public float hp = 1;
    private GameObject mesh_for_b5;
    private Renderer mesh_for_b5_rend;
    /// <summary>
    /// Remaining ticks of the electric shock effect; bullet5_shock sets it to 300.
    /// </summary>
    private int shock_time;
    private Collider curr_trigger;
    private GameObject[] base_control_points = new GameObject[200];
    /// <summary>
    /// Trigger collider of each waypoint's base, by waypoint index; arriving means this collider
    /// shows up in all_trigger.
    /// </summary>
    private Collider[] control_collider = new Collider[200];
    /// <summary>
    /// Triggers touched since the last racing tick, de-duplicated and capped at ten entries.
    /// </summary>
    private Collider[] all_trigger = new Collider[10];
    private int trigger_count;
    private int in_array;
    private Vector3 ray_start_point;
    private enemy_car_end_s car_end_s;
    public GameObject end;
    public GameObject big_exp;
    /// <summary>
    /// Extra downward velocity added each airborne tick; it grows by 0.07 per tick until it reaches
    /// 4 and resets on landing.
    /// </summary>
    private float grave;
    /// <summary>
    /// Ticks since the last ramp boost; a new boost needs more than 100.
    /// </summary>
    private int one_tramplin;
    /// <summary>
    /// Consecutive airborne ticks; landing after more than 20 costs 30 percent of speed.
    /// </summary>
    private int time_in_air;
    /// <summary>
    /// Catch-up factor: the top speed is raised or lowered by this share of max_car_speed depending
    /// on progress against the player.
    /// </summary>
    public float speed_correction;
    private float base_max_speed;
    /// <summary>
    /// Health lost per damaging collision tick before OnCollisionStay's throttling.
    /// </summary>
    private float hp_down_coll = 0.005f;
    private ParticleEmitter damage_ef1_rend;
    private ParticleEmitter damage_ef2_rend;
    private ParticleEmitter damage_ef3_rend;
    /// <summary>
    /// Tick counter raised by damage_ef up to 10; collision damage needs it above 3 and then resets
    /// it, so a scrape costs health at most once every four racing ticks.
    /// </summary>
    private int damage_rel;
    private int start_race;
    private GameObject gui;
    private float base_acceleration;
    public GameObject[] sound_weapon = new GameObject[5];
    private float sound_value;
    private GameObject my_sound_weapon;
    public GameObject sound_car_exp;
    private GameObject my_sound_car_exp;
    /// <summary>
    /// Counts physics ticks so child lookup runs exactly on the second one, after Start has
    /// destroyed the unused meshes.
    /// </summary>
    private int step3;
    /// <summary>
    /// Random index 0 to 21 into the name tables, drawn from Random.Range with an integer upper
    /// bound that is excluded.
    /// </summary>
    private int name_value;
    private string language;

    /// <summary>
    /// Runs once before the first physics tick; the order matters because the stat table reads the
    /// remapped car_mesh_number and the speed scaling runs after the stat table.
    /// </summary>
    public virtual void Start() {
        name_value = Random.Range(0, 22);
        // For stored car_number values 7 to 10 the AudioSource is removed and body types 0 to 3
        // are shifted to the alternate set 4 to 7, which also changes the weapon type later.
        if (PlayerPrefs.GetInt("car_number") == 7 || PlayerPrefs.GetInt("car_number") == 8 || PlayerPrefs.GetInt("car_number") == 9 || PlayerPrefs.GetInt("car_number") == 10) {
            Destroy(gameObject.GetComponent("AudioSource"));
            if (car_mesh_number == 0) {
                car_mesh_number = 4;
            }

            if (car_mesh_number == 1) {
                car_mesh_number = 5;
            }

            if (car_mesh_number == 2) {
                car_mesh_number = 6;
            }

            if (car_mesh_number == 3) {
                car_mesh_number = 7;
            }
        }

        // Example: shot_rel 50 becomes Ceil(40.0) = 40, which widens the random part of the shot
        // interval.
        shot_rel = Mathf.Ceil(shot_rel * 0.8f);
        language = PlayerPrefs.GetString("language");
        // Each body type pair shares armor, acceleration and raw top speed; any other
        // car_mesh_number keeps the values set in the inspector.
        if (car_mesh_number == 0 || car_mesh_number == 4) {
            my_armor = 0.8f;
            acceleration = 0.005f;
            max_car_speed = 1.2f;
        }

        if (car_mesh_number == 1 || car_mesh_number == 5) {
            my_armor = 1.3f;
            acceleration = 0.007f;
            max_car_speed = 1.4f;
        }

        if (car_mesh_number == 2 || car_mesh_number == 6) {
            my_armor = 1.5f;
            acceleration = 0.009f;
            max_car_speed = 1.5f;
        }

        if (car_mesh_number == 3 || car_mesh_number == 7) {
            my_armor = 2f;
            acceleration = 0.01f;
            max_car_speed = 1.7f;
        }

        // The display name comes from one of four tables chosen by the same car_number group and
        // the stored language; for any other language driver_name keeps its inspector value.
        if (PlayerPrefs.GetInt("car_number") == 7 || PlayerPrefs.GetInt("car_number") == 8 || PlayerPrefs.GetInt("car_number") == 9 || PlayerPrefs.GetInt("car_number") == 10) {
            if (language == "rus") {
                if (name_value == 0) {
                    driver_name = "Колян";
                }

                if (name_value == 1) {
                    driver_name = "Колян";
                }

                if (name_value == 2) {
                    driver_name = "Толян";
                }

                if (name_value == 3) {
                    driver_name = "Тёма";
                }

                if (name_value == 4) {
                    driver_name = "Серёга";
                }

                if (name_value == 5) {
                    driver_name = "Андрюха";
                }

                if (name_value == 6) {
                    driver_name = "Макс";
                }

                if (name_value == 7) {
                    driver_name = "Игорян";
                }

                if (name_value == 8) {
                    driver_name = "Вася";
                }

                if (name_value == 9) {
                    driver_name = "Вован";
                }

                if (name_value == 10) {
                    driver_name = "Мр.Фего";
                }

                if (name_value == 11) {
                    driver_name = "Никитос";
                }

                if (name_value == 12) {
                    driver_name = "Виталя";
                }

                if (name_value == 13) {
                    driver_name = "Славян";
                }

                if (name_value == 14) {
                    driver_name = "Валерон";
                }

                if (name_value == 15) {
                    driver_name = "Тарас";
                }

                if (name_value == 16) {
                    driver_name = "Федя";
                }

                if (name_value == 17) {
                    driver_name = "Жека";
                }

                if (name_value == 18) {
                    driver_name = "Царь";
                }

                if (name_value == 19) {
                    driver_name = "Кен";
                }

                if (name_value == 20) {
                    driver_name = "Макс";
                }

                if (name_value == 21) {
                    driver_name = "Кен";
                }

                if (name_value == 22) {
                    driver_name = "К.Воин";
                }
            }

            if (language == "eng") {
                if (name_value == 0) {
                    driver_name = "Steve";
                }

                if (name_value == 1) {
                    driver_name = "John";
                }

                if (name_value == 2) {
                    driver_name = "Max";
                }

                if (name_value == 3) {
                    driver_name = "Fergo";
                }

                if (name_value == 4) {
                    driver_name = "Bob";
                }

                if (name_value == 5) {
                    driver_name = "Rob";
                }

                if (name_value == 6) {
                    driver_name = "Beef";
                }

                if (name_value == 7) {
                    driver_name = "Michel";
                }

                if (name_value == 8) {
                    driver_name = "Aaron";
                }

                if (name_value == 9) {
                    driver_name = "Walter";
                }

                if (name_value == 10) {
                    driver_name = "Robin";
                }

                if (name_value == 11) {
                    driver_name = "Max";
                }

                if (name_value == 12) {
                    driver_name = "Steve";
                }

                if (name_value == 13) {
                    driver_name = "Rob";
                }

                if (name_value == 14) {
                    driver_name = "Beef";
                }

                if (name_value == 15) {
                    driver_name = "Max";
                }

                if (name_value == 16) {
                    driver_name = "Steve";
                }

                if (name_value == 17) {
                    driver_name = "Fergo";
                }

                if (name_value == 18) {
                    driver_name = "Rob";
                }

                if (name_value == 19) {
                    driver_name = "Bob";
                }

                if (name_value == 20) {
                    driver_name = "Max";
                }

                if (name_value == 21) {
                    driver_name = "Robin";
                }

                if (name_value == 22) {
                    driver_name = "Steve";
                }
            }
        } else {
            if (language == "rus") {
                if (name_value == 0) {
                    driver_name = "Сержант Белов";
                }

                if (name_value == 1) {
                    driver_name = "мл.Лейтенант Копачёв";
                }

                if (name_value == 2) {
                    driver_name = "мл.Лейтенант Сорокин";
                }

                if (name_value == 3) {
                    driver_name = "Лейтенант Мальцов";
                }

                if (name_value == 4) {
                    driver_name = "Старшина Гаврилов";
                }

                if (name_value == 5) {
                    driver_name = "Лейтенант Шаталов";
                }

                if (name_value == 6) {
                    driver_name = "ст.Лейтенант Берёзкин";
                }

                if (name_value == 7) {
                    driver_name = "Майор Поздняков";
                }

                if (name_value == 8) {
                    driver_name = "мл.Сержант Стрельцов";
                }

                if (name_value == 9) {
                    driver_name = "Сержант Можейко";
                }

                if (name_value == 10) {
                    driver_name = "мл.Сержант Снежков";
                }

                if (name_value == 11) {
                    driver_name = "Сержант Миронников";
                }

                if (name_value == 12) {
                    driver_name = "ст.Сержант Запрягаев";
                }

                if (name_value == 13) {
                    driver_name = "Старшина Федотенко";
                }

                if (name_value == 14) {
                    driver_name = "мл.Лейтенант Романычев";
                }

                if (name_value == 15) {
                    driver_name = "Лейтенант Хандархаев";
                }

                if (name_value == 16) {
                    driver_name = "ст.Лейтенант Кузнецов";
                }

                if (name_value == 17) {
                    driver_name = "Майор Тарков";
                }

                if (name_value == 18) {
                    driver_name = "Сержант Фадеев";
                }

                if (name_value == 19) {
                    driver_name = "ст.Сержант Цаплин";
                }

                if (name_value == 20) {
                    driver_name = "мл.Сержант Снежков";
                }

                if (name_value == 21) {
                    driver_name = "Старшина Федотенко";
                }

                if (name_value == 22) {
                    driver_name = "мл.Лейтенант Романычев";
                }
            }

            if (language == "eng") {
                if (name_value == 0) {
                    driver_name = "Sergeant Jafferson";
                }

                if (name_value == 1) {
                    driver_name = "Sergeant Felps";
                }

                if (name_value == 2) {
                    driver_name = "Sergeant Anderson";
                }

                if (name_value == 3) {
                    driver_name = "Sergeant Scofield";
                }

                if (name_value == 4) {
                    driver_name = "Sergeant Baurous";
                }

                if (name_value == 5) {
                    driver_name = "Sergeant Grant";
                }

                if (name_value == 6) {
                    driver_name = "Sergeant Barbet";
                }

                if (name_value == 7) {
                    driver_name = "Sergeant Koch";
                }

                if (name_value == 8) {
                    driver_name = "Sergeant Moisan";
                }

                if (name_value == 9) {
                    driver_name = "Sergeant Judit";
                }

                if (name_value == 10) {
                    driver_name = "Sergeant Gaillard";
                }

                if (name_value == 11) {
                    driver_name = "Sergeant Cano";
                }

                if (name_value == 12) {
                    driver_name = "Sergeant Divine";
                }

                if (name_value == 13) {
                    driver_name = "Sergeant Fergesson";
                }

                if (name_value == 14) {
                    driver_name = "Sergeant Jafferson";
                }

                if (name_value == 15) {
                    driver_name = "Sergeant Judit";
                }

                if (name_value == 16) {
                    driver_name = "Sergeant Grant";
                }

                if (name_value == 17) {
                    driver_name = "Sergeant Fergo";
                }

                if (name_value == 18) {
                    driver_name = "Sergeant Anderson";
                }

                if (name_value == 19) {
                    driver_name = "Sergeant Jafferson";
                }

                if (name_value == 20) {
                    driver_name = "Sergeant Grant";
                }

                if (name_value == 21) {
                    driver_name = "Sergeant Grant";
                }

                if (name_value == 22) {
                    driver_name = "Sergeant Baurous";
                }
            }
        }

        // Only these five object names give a car_number; any other name leaves it 0, and
        // track_init then searches the tag tag_control_point0.
        if (gameObject.name == "enemy_car") {
            car_number = 1;
        }

        if (gameObject.name == "enemy_car 1") {
            car_number = 2;
        }

        if (gameObject.name == "enemy_car 2") {
            car_number = 3;
        }

        if (gameObject.name == "enemy_car 3") {
            car_number = 4;
        }

        if (gameObject.name == "enemy_car 4") {
            car_number = 5;
        }

        // The first search for a target waits between 30 and 30 + shot_rel ticks.
        my_shot_rel = 30 + shot_rel * Random.value;
        controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
        // Random fraction below 0.1 so that progress ties between cars break in a fixed but random
        // order.
        passed_point = Random.value * 0.1f;
        // The helper object carries the movement heading; the car moves along its forward axis
        // while the body itself turns toward the waypoint.
        my_rot_obj = Instantiate(rot_obj, transform.position, transform.rotation);
        my_rot_obj.name = "rot_obj_for_car" + car_number;
        // Keeps only the mesh matching car_mesh_number; meshes[car_mesh_number] is later used for
        // the collider.
        for (i = 0; i < meshes.Length; i++) {
            if (i != car_mesh_number) {
                Destroy(meshes[i]);
            }
        }

        player_car_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
        targets[0] = GameObject.Find("player_car");
        all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
        // Every object tagged tag_enemy except this one is appended after the player.
        for (i = 0; i < all_enemy.Length; i++) {
            if (all_enemy[i] != gameObject) {
                targets[enemy_arr_count] = all_enemy[i];
                enemy_arr_count++;
            }
        }

        gui = GameObject.Find("gui");
        // The two multipliers give a total of 0.585 on top speed; for example a raw 1.2 becomes
        // 0.702, and acceleration 0.005 becomes 0.00285.
        max_car_speed *= 0.65f;
        acceleration *= 0.57f;
        max_car_speed *= 0.9f;
        // max_speed is the working limit that the catch-up logic rewrites each tick; max_car_speed
        // and base_acceleration keep the scaled base values.
        this.max_speed = max_car_speed;
        this.base_acceleration = acceleration;
        this.sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
        // Half of the cars start at full speed, and the other half start at a random speed up to
        // the limit.
        speed = Random.value * max_speed;
        if (Random.value <= 0.5f) {
        } else {
            speed = max_speed;
        }

        my_rigidbody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
        // Tiny nudge along the helper's forward axis so the rigidbody is moved by MovePosition
        // from the first frame.
        my_rigidbody.MovePosition(transform.position + my_rot_obj.transform.forward * 0.001f);
        my_cannon = car_mesh_number + 1;
    }

    /// <summary>
    /// Per physics tick: a one-time child lookup on tick 2, then, once the race flag is set, either
    /// the racing loop or post-finish coasting, followed by shock, death and volume handling; the
    /// height clamp at the end runs whether or not the race has started.
    /// </summary>
    public virtual void FixedUpdate() {
        step3++;
        if (step3 == 2) {
            // Children are looked up by name; a name missing from the current mesh leaves its
            // field null, and later use of that field fails.
            my_children = gameObject.GetComponentsInChildren(typeof(Transform));
            for (i = 0; i < my_children.Length; i++) {
                if (my_children[i].name == "wheel1") {
                    wheels[0] = my_children[i].gameObject;
                }

                if (my_children[i].name == "wheel2") {
                    wheels[1] = my_children[i].gameObject;
                }

                if (my_children[i].name == "wheel3") {
                    wheels[2] = my_children[i].gameObject;
                }

                if (my_children[i].name == "wheel4") {
                    wheels[3] = my_children[i].gameObject;
                }

                if (my_children[i].name == "wheel1_") {
                    wheel1 = my_children[i].gameObject;
                }

                if (my_children[i].name == "wheel2_") {
                    wheel2 = my_children[i].gameObject;
                }

                if (my_children[i].name == "cannons") {
                    cannon = my_children[i].gameObject;
                }

                // Destroys each child named cannon1 to cannon5 whose number differs from
                // my_cannon, leaving only the matching cannon.
                for (i2 = 0; i2 < 5; i2++) {
                    if (my_children[i].name == "cannon" + (i2 + 1) && i2 + 1 != my_cannon) {
                        Destroy(my_children[i].gameObject);
                    }
                }

                if (my_children[i].name == "bullet_point") {
                    bullet_point = my_children[i].gameObject;
                }

                if (my_children[i].name == "mesh_for_b5") {
                    mesh_for_b5 = my_children[i].gameObject;
                    mesh_for_b5_rend = mesh_for_b5.GetComponent<Renderer>();
                }

                if (my_children[i].name == "damage_ef1") {
                    damage_ef1_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
                }

                if (my_children[i].name == "damage_ef2") {
                    damage_ef2_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
                }

                if (my_children[i].name == "damage_ef3") {
                    damage_ef3_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
                }
            }

            my_collider_obj = meshes[car_mesh_number].GetComponent<Collider>();
        }

        if (this.start_race == 1) {
            // Catch-up rule: trailing or level cars get a higher top speed and 30 percent more
            // acceleration, and leading cars a lower top speed. Example: own 3.05 gives Ceil 4
            // minus 1 = 3; player 3.4 gives Ceil 4; since 3 < 4 the boost applies.
            if (Mathf.Ceil(passed_point) - 1 < Mathf.Ceil(player_car_s.passed_point)) {
                max_speed = max_car_speed + max_car_speed * speed_correction;
                acceleration = base_acceleration * 1.3f;
            } else {
                max_speed = max_car_speed - max_car_speed * speed_correction;
                acceleration = base_acceleration;
            }

            if (was_finish == 0) {
                if (start_in_step == 0) {
                    start_in_step = 1;
                    track_init();
                }

                // The step counter stops at 10; from 2 on, the wheels, steering, shooting and
                // damage effects run, which gives the child lookup on tick 2 time to finish first.
                if (step < 10) {
                    step++;
                }

                if (step >= 2) {
                    for (i = 0; i < 4; i++) {
                        wheels[i].transform.Rotate(10, 0, 0);
                    }

                    // Clamps the steering angle; for example q = 55 becomes 40.
                    if (q <= 40) {
                    } else {
                        q = 40;
                    }

                    if (q >= -40) {
                    } else {
                        q = -40;
                    }

                    // Resets the front wheel, then applies the steer angle about Z for body types
                    // 0 and 5 and about Y for the others, matching how each model's wheel is
                    // oriented.
                    wheel1.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    if (car_mesh_number == 6) {
                        wheel1.transform.Rotate(0, -q, 0);
                    }

                    if (car_mesh_number == 5) {
                        wheel1.transform.Rotate(0, 0, -q);
                    }

                    if (car_mesh_number == 4) {
                        wheel1.transform.Rotate(0, -q, 0);
                    }

                    if (car_mesh_number == 3) {
                        wheel1.transform.Rotate(0, -q, 0);
                    }

                    if (car_mesh_number == 2) {
                        wheel1.transform.Rotate(0, -q, 0);
                    }

                    if (car_mesh_number == 1) {
                        wheel1.transform.Rotate(0, -q, 0);
                    }

                    if (car_mesh_number == 0) {
                        wheel1.transform.Rotate(0, 0, -q);
                    }

                    wheel2.transform.rotation = wheel1.transform.rotation;
                    // Compass bearing to the current waypoint in degrees, measured from +Z toward
                    // +X; 57.29578 converts radians to degrees. Example: a waypoint straight along
                    // +X gives Atan2(1, 0) = 90.
                    var corner = Mathf.Atan2(array_points[current_point].x - transform.position.x, array_points[current_point].z - transform.position.z) * 57.29578f;
                    // Folds negative bearings into 0 to 360; for example -30 becomes 330, so the
                    // value lines up with eulerAngles.y.
                    if (corner >= 0) {
                    } else {
                        corner += 360;
                    }

                    if (corner <= 360) {
                    } else {
                        corner -= 360;
                    }

                    // The heading error is doubled and q moves a tenth of the way to it each tick.
                    // Example: yaw 100 and bearing 90 give 20, and q = 0 becomes 2.
                    var dif_corn = (transform.rotation.eulerAngles.y - corner) * 2;
                    q -= (q - dif_corn) / 10;
                    shot_system();
                    damage_ef();
                }

                // Samples the position on the first and fifth tick of each five-tick cycle, so
                // abs_speed is the displacement over four ticks.
                pos_rel++;
                if (pos_rel == 1) {
                    pre_pos = transform.position;
                }

                if (pos_rel == 5) {
                    speed_pos = transform.position - pre_pos;
                    abs_speed = Mathf.Abs(speed_pos.x) + Mathf.Abs(speed_pos.y) + Mathf.Abs(speed_pos.z);
                    pos_rel = 0;
                }

                // Below 0.2 the car gains the full acceleration per tick; from 0.2 up to the limit
                // it gains only 35 percent of it.
                if (speed >= max_speed) {
                } else {
                    if (speed >= 0.2f) {
                        if (speed >= max_speed) {
                        } else {
                            speed += acceleration * 0.35f;
                        }
                    } else if (speed >= max_speed) {
                    } else {
                        speed += acceleration;
                    }
                }

                // Over the limit, for example after a ramp boost or a lowered limit, speed drops
                // by 0.01 per tick.
                if (speed <= max_speed) {
                } else {
                    speed -= 0.01f;
                }

                dir = Vector3.zero;
                // In the air the downward push builds up each tick; on the road it resets, and a
                // long jump (over 20 ticks) ends with a 30 percent speed loss.
                if (ground == 0) {
                    if (grave >= 4) {
                    } else {
                        grave += 0.07f;
                    }

                    my_rigidbody.velocity = my_rigidbody.velocity + new Vector3(0, -grave, 0);
                    time_in_air++;
                } else {
                    if (time_in_air > 20) {
                        speed *= 0.7f;
                    }

                    time_in_air = 0;
                    grave = 0;
                }

                ground = 0;
                // The target keeps the car's own height so the body only yaws toward the waypoint;
                // the Lerp factor 0.05 turns it five percent of the remaining angle each tick.
                to_look = new Vector3(array_points[current_point].x, transform.position.y, array_points[current_point].z) - transform.position;
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(to_look), 0.05f);
                dir += transform.forward * speed;
                // Motion follows the lagging helper heading, not the body's forward axis, which
                // produces the drift when turning.
                my_rigidbody.MovePosition(transform.position + my_rot_obj.transform.forward * speed);
                close_to_point = 0;
                // Arrival at a normal waypoint means its base collider was among this tick's
                // triggers; waypoint 0 counts as reached when the finish trigger was touched.
                if (current_point != 0) {
                    for (i = 0; i < 10; i++) {
                        if (all_trigger[i] == control_collider[current_point]) {
                            close_to_point = 1;
                        }
                    }
                } else {
                    if (coll_with_finish == 1) {
                        close_to_point = 1;
                    }
                }

                // Clears the trigger buffer after reading it so that each tick only sees triggers
                // reported since the previous tick.
                coll_with_finish = 0;
                trigger_count = 0;
                for (i = 0; i < 10; i++) {
                    all_trigger[i] = null;
                }

                if (close_to_point == 1) {
                    close_to_point = 0;
                    passed_point += 1;
                    save_point = array_points[current_point];
                    current_point++;
                    // Wraps to waypoint 0 after the last one, so laps repeat.
                    if (current_point == points_count) {
                        current_point = 0;
                    }

                    // With 35 percent probability the next waypoint is swapped for the same-index
                    // point of a random lane 1 to 5; if Random.value returns exactly 0, the lane
                    // is 0 and nothing changes. The swap stays in array_points for later laps.
                    var lane = Mathf.CeilToInt(Random.value * 5);
                    if (Random.value <= 0.65f) {
                    } else {
                        if (lane == 1) {
                            array_points[current_point] = array_points1[current_point];
                        }

                        if (lane == 2) {
                            array_points[current_point] = array_points2[current_point];
                        }

                        if (lane == 3) {
                            array_points[current_point] = array_points3[current_point];
                        }

                        if (lane == 4) {
                            array_points[current_point] = array_points4[current_point];
                        }

                        if (lane == 5) {
                            array_points[current_point] = array_points5[current_point];
                        }
                    }
                }

                // Any tick below height zero, or any tick where the four-tick displacement is
                // under 0.3, counts toward the reset; after 200 such ticks in a row the car stops
                // and is moved to the last waypoint reached, or 5 units above the finish.
                if (abs_speed >= 0.3f) {
                    if (transform.position.y >= 0) {
                        reset_position = 0;
                    } else {
                        reset_position++;
                        if (reset_position == 200) {
                            reset_position = 0;
                            speed = 0;
                            if (save_point != Vector3.zero) {
                                transform.position = save_point;
                            } else {
                                transform.position = GameObject.Find("finish").transform.position + new Vector3(0, 5, 0);
                            }
                        }
                    }
                } else {
                    reset_position++;
                    if (reset_position == 200) {
                        reset_position = 0;
                        speed = 0;
                        if (save_point != Vector3.zero) {
                            transform.position = save_point;
                        } else {
                            transform.position = GameObject.Find("finish").transform.position + new Vector3(0, 5, 0);
                        }
                    }
                }

                // The helper follows the car's position and eases toward its rotation by
                // skid_balance, then keeps only the yaw so pitch and roll from bumps never tilt
                // the movement direction.
                my_rot_obj.transform.position = transform.position;
                my_rot_obj.transform.rotation = Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation, skid_balance);
                my_rot_obj.transform.rotation = Quaternion.Euler(0, my_rot_obj.transform.rotation.eulerAngles.y, 0);
            } else {
                // After finishing, the car coasts: speed falls by 0.005 per tick down to 0, a
                // constant downward push applies, and the rigidbody constraints are released.
                if (speed <= 0) {
                } else {
                    speed -= 0.005f;
                }

                if (speed >= 0) {
                } else {
                    speed = 0;
                }

                my_rigidbody.velocity = my_rigidbody.velocity + new Vector3(0, -1, 0);
                ground = 0;
                my_rigidbody.constraints = RigidbodyConstraints.None;
                my_rigidbody.MovePosition(transform.position + my_rot_obj.transform.forward * speed);
            }

            // During a shock the texture offset jitters randomly by up to 0.3 in each direction;
            // five ticks in, the heading is flung to a random yaw, and when the timer ends the
            // effect mesh is hidden.
            if (shock_time > 0) {
                shock_time--;
                mesh_for_b5_rend.material.mainTextureOffset = mesh_for_b5_rend.material.mainTextureOffset - new Vector2(0.3f, 0.3f);
                mesh_for_b5_rend.material.mainTextureOffset = mesh_for_b5_rend.material.mainTextureOffset + new Vector2(Random.value * 0.6f, Random.value * 0.6f);
                if (shock_time == 295) {
                    my_rot_obj.transform.Rotate(0, Random.value * 360, 0);
                }

                if (shock_time == 0) {
                    mesh_for_b5_rend.enabled = false;
                }
            }

            // On death it leaves a sound, a wreck object that records the body type and an
            // explosion parented to the wreck, then drops the car far below the track and restores
            // health. Because it then sits below height zero, the stuck reset above returns it to
            // the last waypoint reached after 200 racing ticks.
            if (hp > 0) {
            } else {
                my_sound_car_exp = Instantiate(sound_car_exp, transform.position, transform.rotation);
                ((AudioSource)my_sound_car_exp.GetComponent(typeof(AudioSource))).volume = sound_value;
                Destroy(my_sound_car_exp, 3);
                car_end_s = GameObject.Instantiate(end, transform.position, transform.rotation).GetComponent("enemy_car_end_s") as enemy_car_end_s;
                car_end_s.car_mesh_number = car_mesh_number;
                GameObject.Instantiate(big_exp, transform.position, transform.rotation).transform.parent = car_end_s.gameObject.transform;
                var my_pos = -1000;
                transform.position = new Vector3(transform.position.x, my_pos, transform.position.z);
                hp = 1;
            }

            // Keeps the engine sound volume in step with the stored setting; cars whose
            // AudioSource was removed in Start skip this.
            if ((AudioSource)GetComponent(typeof(AudioSource)) != null) {
                ((AudioSource)GetComponent(typeof(AudioSource))).volume = PlayerPrefs.GetFloat("sound_value") / 100;
            }

            // Counts ticks since the last ramp boost; OnCollisionStay resets it.
            one_tramplin++;
        }

        // Caps how far the car can fall: anything below -500 is held at -500, including the -1000
        // drop on death.
        if (transform.position.y >= -500) {
        } else {
            var my_pos2 = -500;
            transform.position = new Vector3(transform.position.x, my_pos2, transform.position.z);
        }
    }

    /// <summary>
    /// Builds the ordered waypoint arrays. Each tag's objects are placed by matching their index
    /// value against 0 to points_count - 1, which is quadratic in the point count. points_count
    /// comes from this car's own lane, so every lane tag needs at least that many points, each
    /// index should appear once, and no more than 200 points fit the arrays.
    /// </summary>
    public virtual void track_init() {
        all_points = GameObject.FindGameObjectsWithTag("tag_control_point" + car_number);
        base_control_points = GameObject.FindGameObjectsWithTag("tag_control_point");
        points_count = all_points.Length;
        for (i2 = 0; i2 < points_count; i2++) {
            for (i = 0; i < points_count; i++) {
                curr_point_s = all_points[i].GetComponent("control_point_part_s") as control_point_part_s;
                if (curr_point_s.index == i2) {
                    array_points[i2] = all_points[i].transform.position;
                    array_turn[i2] = curr_point_s.turn;
                    // The arrival collider is the one on the waypoint's base object, not on the
                    // point itself.
                    control_collider[i2] = (Collider)curr_point_s.my_base.GetComponent(typeof(Collider));
                }
            }
        }

        // The five lane arrays are filled the same way; since car_number is 1 to 5, one of them
        // repeats this car's own line.
        all_points1 = GameObject.FindGameObjectsWithTag("tag_control_point1");
        for (i2 = 0; i2 < points_count; i2++) {
            for (i = 0; i < points_count; i++) {
                curr_point_s = all_points1[i].GetComponent("control_point_part_s") as control_point_part_s;
                if (curr_point_s.index == i2) {
                    array_points1[i2] = all_points1[i].transform.position;
                }
            }
        }

        all_points2 = GameObject.FindGameObjectsWithTag("tag_control_point2");
        for (i2 = 0; i2 < points_count; i2++) {
            for (i = 0; i < points_count; i++) {
                curr_point_s = all_points2[i].GetComponent("control_point_part_s") as control_point_part_s;
                if (curr_point_s.index == i2) {
                    array_points2[i2] = all_points2[i].transform.position;
                }
            }
        }

        all_points3 = GameObject.FindGameObjectsWithTag("tag_control_point3");
        for (i2 = 0; i2 < points_count; i2++) {
            for (i = 0; i < points_count; i++) {
                curr_point_s = all_points3[i].GetComponent("control_point_part_s") as control_point_part_s;
                if (curr_point_s.index == i2) {
                    array_points3[i2] = all_points3[i].transform.position;
                }
            }
        }

        all_points4 = GameObject.FindGameObjectsWithTag("tag_control_point4");
        for (i2 = 0; i2 < points_count; i2++) {
            for (i = 0; i < points_count; i++) {
                curr_point_s = all_points4[i].GetComponent("control_point_part_s") as control_point_part_s;
                if (curr_point_s.index == i2) {
                    array_points4[i2] = all_points4[i].transform.position;
                }
            }
        }

        all_points5 = GameObject.FindGameObjectsWithTag("tag_control_point5");
        for (i2 = 0; i2 < points_count; i2++) {
            for (i = 0; i < points_count; i++) {
                curr_point_s = all_points5[i].GetComponent("control_point_part_s") as control_point_part_s;
                if (curr_point_s.index == i2) {
                    array_points5[i2] = all_points5[i].transform.position;
                }
            }
        }
    }

    /// <summary>
    /// Raycast helper: draws a white debug line of full length and a short blue tip, then casts
    /// along the normalized direction up to dist. When nothing is hit it returns an empty
    /// RaycastHit whose rigidbody is null.
    /// </summary>
    public virtual RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist) {
        Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * dist, Color.white);
        Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * 0.1f, Color.blue);
        var hit = new RaycastHit();
        Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out hit, dist);
        return hit;
    }

    /// <summary>
    /// Called for each contact every physics step: touching the road marks the car grounded; other
    /// contacts, apart from the ramp, brake it and may damage it; the ramp gives a boost; barrels
    /// are handled by progress.
    /// </summary>
    public virtual void OnCollisionStay(Collision coll) {
        if (coll.gameObject.name == "road") {
            ground = 1;
        } else {
            if (coll.gameObject.name != "tramplin") {
                // Speed is scraped down by 0.01 per tick, but never below 0.3 through this rule.
                if (speed <= 0.3f) {
                } else {
                    speed -= 0.01f;
                }

                // Damage needs speed above 0.1 and damage_rel above 3. Example: at speed 0.5 with
                // damage_rel 4, hp drops by 0.005 and damage_rel restarts at 0.
                if (speed <= 0.1f || damage_rel <= 3) {
                } else {
                    damage_rel = 0;
                    hp -= this.hp_down_coll;
                }
            }

            // Multiplies speed by 1.5, for example 0.6 to 0.9, at most once per 101 ticks; the
            // speed limit then bleeds the excess off at 0.01 per tick.
            if (coll.gameObject.name == "tramplin" && one_tramplin > 100) {
                speed *= 1.5f;
                one_tramplin = 0;
            }

            // A car at or behind the player just removes the barrel; a car ahead sends the barrel
            // its speed through "up" and loses 0.3 health directly, bypassing armor.
            if (coll.gameObject.name == "barrel") {
                if (passed_point <= player_car_s.passed_point) {
                    Destroy(coll.gameObject);
                } else {
                    coll.gameObject.SendMessage("up", speed);
                    hp -= 0.3f;
                }
            }
        }
    }

    /// <summary>
    /// Collects every trigger touched this step for FixedUpdate's arrival check, and raises the
    /// finish flag separately.
    /// </summary>
    public virtual void OnTriggerStay(Collider other) {
        if (other.name == "finish") {
            coll_with_finish = 1;
        }

        // Skips colliders already stored so that one waypoint collider takes only one slot, even
        // if it reports several times before the buffer is cleared.
        in_array = 0;
        for (i = 0; i < 10; i++) {
            if (all_trigger[i] == other) {
                in_array = 1;
            }
        }

        if (in_array == 0 && trigger_count < 10) { // после финиша и до старта массив не очищается
            all_trigger[trigger_count] = other;
            trigger_count++;
        }
    }

    /// <summary>
    /// Called each racing tick from step 2 on. Every my_shot_rel ticks it searches for a visible
    /// target; it then turns the cannon toward the current target and advances any burst in
    /// progress.
    /// </summary>
    public virtual void shot_system() {
        var skip = true;
        target_rel++;
        if (target_rel <= my_shot_rel) {
        } else {
            target_rel = 0;
            in_ray_count = 0;
            my_shot_rel = 40 + shot_rel * Random.value;
            ray_start_point = transform.position;
            // Tests line of sight to every slot, the player included; a target counts only if the
            // first rigidbody hit by the ray has the target's name.
            if (!attack_only_player) {
                for (i = 0; i < enemy_arr_count; i++) {
                    target_ray[i] = my_ray(ray_start_point, targets[i].transform.position - ray_start_point, 100);
                    if (target_ray[i].rigidbody != null && target_ray[i].rigidbody.name == targets[i].name) {
                        target_in_ray[in_ray_count] = targets[i];
                        in_ray_count++;
                    }
                }
            }

            // With attack_only_player set, only the player is tested.
            if (attack_only_player == skip) {
                target_ray[0] = my_ray(ray_start_point, targets[0].transform.position - ray_start_point, 100);
                if (target_ray[0].rigidbody != null && target_ray[0].rigidbody.name == targets[0].name) {
                    target_in_ray[in_ray_count] = targets[0];
                    in_ray_count++;
                }
            }

            if (in_ray_count <= 0) {
            } else {
                // Picks a random visible target; then, with probability player_is_target_random,
                // the player replaces it whenever the player is visible.
                random_enemy = Random.Range(0, in_ray_count);
                curr_target = target_in_ray[(int)random_enemy];
                if (player_is_target_random <= Random.value) {
                } else {
                    for (i = 0; i < in_ray_count; i++) {
                        if (target_in_ray[i].GetComponent<Rigidbody>().name == "player_car") {
                            curr_target = target_in_ray[i];
                        }
                    }
                }
            }

            if (curr_target != null) {
                start_shot = 1;
                // Another enemy stays a target only if it has passed more whole waypoints than the
                // player, so a car never fires at a rival level with or behind the player.
                if (curr_target.tag == "tag_enemy") {
                    var curr_enemy_s = curr_target.GetComponent("enemy_s") as enemy_s;
                    if (Mathf.Floor(curr_enemy_s.passed_point) > Mathf.Floor(this.player_car_s.passed_point)) {
                    } else {
                        start_shot = 0;
                        curr_target = null;
                    }
                }
            }
        }

        // The cannon turns 70 percent of the way to the target each tick for weapon 3, and 30
        // percent for the others.
        if (curr_target != null) {
            cannon_rot = Quaternion.LookRotation(curr_target.transform.position - cannon.transform.position);
            if (my_cannon == 3) {
                cannon.transform.rotation = Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.7f);
            } else {
                cannon.transform.rotation = Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.3f);
            }
        }

        // The burst counter advances every tick; at 20 the first muzzle flash appears. Each weapon
        // fires on fixed counts and clears the target at its last count, which also ends the
        // burst.
        if (start_shot > 0) {
            start_shot++;
            if (start_shot == 20) {
                var flash = Instantiate(bullets_flash[my_cannon - 1], bullet_point.transform.position, cannon.transform.rotation);
                flash.transform.parent = bullet_point.transform;
            }

            // Weapon 1: three shots at ticks 20, 25 and 30, offset right, center and left by 0.25;
            // the burst ends at 38.
            if (my_cannon == 1) {
                if (start_shot == 20) {
                    bullet = Instantiate(bullet1, bullet_point.transform.position + bullet_point.transform.right * 0.25f, cannon.transform.rotation);
                    // Each bullet receives the target object and the shooter's name, so hits can
                    // be credited.
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    // The shot sound follows the car and is removed after two seconds.
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 25) {
                    bullet = Instantiate(bullet1, bullet_point.transform.position, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 30) {
                    bullet = Instantiate(bullet1, bullet_point.transform.position + bullet_point.transform.right * -0.25f, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 38) {
                    start_shot = 0;
                    curr_target = null;
                }
            }

            // Weapon 2: a single shot at 20; the burst ends at 25.
            if (my_cannon == 2) {
                if (start_shot == 20) {
                    bullet = Instantiate(bullet2, bullet_point.transform.position, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 25) {
                    start_shot = 0;
                    curr_target = null;
                }
            }

            // Weapon 3: shots at 20, 30 and 40, with extra flashes on the second and third; the
            // burst ends at 50.
            if (my_cannon == 3) {
                if (start_shot == 20 || start_shot == 30 || start_shot == 40) {
                    bullet = Instantiate(bullet3, bullet_point.transform.position, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    if (start_shot > 20) {
                        var flash = Instantiate(bullets_flash[my_cannon - 1], bullet_point.transform.position, cannon.transform.rotation);
                        flash.transform.parent = bullet_point.transform;
                    }

                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 50) {
                    start_shot = 0;
                    curr_target = null;
                }
            }

            // Weapon 4: shots at 20, 30 and 40, offset right, center and left by 0.3, with extra
            // flashes on the last two; the burst ends at 50.
            if (my_cannon == 4) {
                if (start_shot == 20) {
                    bullet = Instantiate(bullet4, bullet_point.transform.position + bullet_point.transform.right * 0.3f, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 30) {
                    bullet = Instantiate(bullet4, bullet_point.transform.position, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var flash = Instantiate(bullets_flash[my_cannon - 1], bullet_point.transform.position, cannon.transform.rotation);
                    flash.transform.parent = bullet_point.transform;
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 40) {
                    bullet = Instantiate(bullet4, bullet_point.transform.position + bullet_point.transform.right * -0.3f, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var flash = Instantiate(bullets_flash[my_cannon - 1], bullet_point.transform.position, cannon.transform.rotation);
                    flash.transform.parent = bullet_point.transform;
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 50) {
                    start_shot = 0;
                    curr_target = null;
                }
            }

            // Weapon 5: a single shot at 20; the burst ends at 25.
            if (my_cannon == 5) {
                if (start_shot == 20) {
                    bullet = Instantiate(bullet5, bullet_point.transform.position, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 25) {
                    start_shot = 0;
                    curr_target = null;
                }
            }

            // Weapon 6: shots at 20, 30 and 40; the burst ends at 50.
            if (my_cannon == 6) {
                if (start_shot == 20 || start_shot == 30 || start_shot == 40) {
                    bullet = Instantiate(bullet6, bullet_point.transform.position, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 50) {
                    start_shot = 0;
                    curr_target = null;
                }
            }

            // Weapon 7: shots at 20 and 40; the burst ends at 50.
            if (my_cannon == 7) {
                if (start_shot == 20 || start_shot == 40) {
                    bullet = Instantiate(bullet7, bullet_point.transform.position, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 50) {
                    start_shot = 0;
                    curr_target = null;
                }
            }

            // Weapon 8: shots at 20, 50 and 70; the burst ends at 80.
            if (my_cannon == 8) {
                if (start_shot == 20 || start_shot == 50 || start_shot == 70) {
                    bullet = Instantiate(bullet8, bullet_point.transform.position, cannon.transform.rotation);
                    bullet.SendMessage("get_target", curr_target);
                    bullet.SendMessage("get_main", gameObject.name);
                    var shot_sound = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation);
                    ((AudioSource)shot_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
                    shot_sound.transform.parent = transform;
                    Destroy(shot_sound, 2);
                }

                if (start_shot == 80) {
                    start_shot = 0;
                    curr_target = null;
                }
            }
        }
    }

    /// <summary>
    /// Armor divides incoming damage; for example 0.3 against armor 1.5 removes 0.2.
    /// </summary>
    public virtual void hp_down(float hp_down_value) {
        hp -= hp_down_value / my_armor;
    }

    /// <summary>
    /// Same damage rule; when the hit drops health to 0 or below it also shows an attack bonus
    /// message in the current language, credits the player with a kill and updates the stored kill
    /// statistics.
    /// </summary>
    public virtual void hp_down_by_player(float hp_down_value) {
        hp -= hp_down_value / my_armor;
        if (hp > 0) {
        } else {
            if (language == "eng") {
                gui.SendMessage("set_fast_text", "ATTACK BONUS!");
            } else {
                gui.SendMessage("set_fast_text", "БОНУС ЗА АТАКУ!");
            }

            player_car_s.SendMessage("add_bonus");
            player_car_s.enemys_kills = player_car_s.enemys_kills + 1;
            PlayerPrefs.SetInt("first_blood", 1);
            PlayerPrefs.SetInt("gc_enemy_death", PlayerPrefs.GetInt("gc_enemy_death") + 1);
        }
    }

    /// <summary>
    /// Starts the 300-tick shock handled in FixedUpdate and shows the effect mesh.
    /// </summary>
    public virtual void bullet5_shock() {
        this.shock_time = 300;
        mesh_for_b5_rend.enabled = true;
    }

    /// <summary>
    /// Called each racing tick. It advances the collision damage timer and switches smoke emitters
    /// on below 0.4, 0.25 and 0.1 health. All three switch off only at 0.5 or above, so between 0.4
    /// and 0.5 they keep their current state.
    /// </summary>
    public virtual void damage_ef() {
        if (damage_rel < 10) {
            damage_rel++;
        }

        if (hp >= 0.4f) {
        } else {
            damage_ef1_rend.emit = true;
        }

        if (hp >= 0.25f) {
        } else {
            damage_ef2_rend.emit = true;
        }

        if (hp >= 0.1f) {
        } else {
            damage_ef3_rend.emit = true;
        }

        if (hp >= 0.5f) {
            damage_ef1_rend.emit = false;
            damage_ef2_rend.emit = false;
            damage_ef3_rend.emit = false;
        }
    }

    /// <summary>
    /// Sets the flag that lets FixedUpdate run the race logic.
    /// </summary>
    public virtual void start_race_now() {
        this.start_race = 1;
    }

    /// <summary>
    /// Rereads the stored volume percentage as a 0 to 1 factor for weapon and explosion sounds
    /// spawned later.
    /// </summary>
    public virtual void refresh_volume() {
        this.sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
    }
}
