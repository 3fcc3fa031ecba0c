using UnityEngine;

[System.Serializable]

public class player_car_s : MonoBehaviour {

	int i; // переменная для циклов.
	int i2;

	[Header(">>>>>---GAMEPLAYER VARIABLES")]

	public string driver_name; // имя машины (чтобы отображать в таблице).

	public int car_mesh_number; // под каким номером в массиве "meshes" машина.
	public float max_speed; // переменная для максимальной скорости.
	/// <summary>
	/// Set every step by nitro_control from max_acceleration, and 0 until nitro_control first runs.
	/// </summary>
	float acceleration; // сама "acceleration" во время игры.
	public float max_acceleration; // размер 1-кадрового прибавления к ускорению.
	Component[] my_children;
	Component[] my_renderer;
	public float skid_balance; // коеффициент юза, устойчивости.
	/// <summary>
	/// Counts up to 30: car_init runs at 2 and race logic starts after 25.
	/// </summary>
	int step; // задержка для создания машины.
	
	/* Колёса и визуалные штуки машины:
		1 - передняя левая;
		2 - передняя правая;
		3 - задняя левая;
		4 - задняя правая;
	*/
	
	GameObject[] wheels = new GameObject[4];
	GameObject wheel1;	// вращающиеся колёса: 1 - передняя левая...
	GameObject wheel2; // ;2 - передняя правая...
	
	public float armor; // броня (Чем больше - тем хуже наносится урон)
	public int shot; // количество выстрелов.
	int ground; // на земле ли машина?
	Rigidbody my_rigidbody; // переменная под сам rigidbody машинки.
	/// <summary>
	/// Clamped in wheels_anim. It yaws the front wheels, rolls the body and camera, and sets the
	/// car's turn per step in car_moving.
	/// </summary>
	float q;
	float wheel_speed; // скорость вращения колёс.
	GameObject my_camera;
	GameObject my_rot_obj; // отдельный объект, за которым будет ехать машина. Это нужно для того, чтоб машина не заносила, чтобы было "приклеивание" к дороге.
	public GameObject rot_obj;
	int input_turn;
	int input_accel;
	float max_rot; // максимальный поворот за 1 кадр.
	GameObject body; // кузов машинки. Он поворачивается при неком усилии "q" (см. код ниже)
	float dist_from_car; // растояние от машины до камеры.
	RaycastHit ray_down;
	RaycastHit ray_left;
	RaycastHit ray_right;
	RaycastHit ray_up;
	RaycastHit ray_back;
	int car_reset_time; // если машинка нахлобучилась - нам нужно через некоторое время восстановить её, чтобы она нормально ехала. За это и отвечают эта переменная.
	int visible_rel; // мигание машинки после её "восстановления" до нормального положения.

	/* Скидмарки машинки будут создаваться на отдельных "объектах-точках" */
	
	public GameObject skidmark_point; // любой из префабов объектов-точки для скидмарок.
	public GameObject skidmark; // сам префаб скидмарки.
	Quaternion rot; // кватернион, для придания разных наклонов объектам по коду.
	GameObject my_skidmarks_point1; // точки для скидмарок.
	GameObject my_skidmarks_point2;
	Renderer skid_renderer;
	GameObject my_skidmark1;
	GameObject my_skidmark2;

	GameObject[] all_control_points; // массив для всех "контрольных точек" пути (см. тег "tag_control_point").
	GameObject near_point; // ближайшая к машине контрольная точка в массиве all_control_points.
	float near_dist; // растояние до точки near_point для её нахождения.
	float curr_dist; // текущее растояние до тестируемой точки для вычилсения её близости к машине.
	RaycastHit camera_ray; // луч, который описывается между камерой и машиной для проверки на преграды. Нужно для корректности камеры.
	float curr_dist_cam; // растояние до камеры.
	RaycastHit wheel1_ray; // 2 луча, для наклона машины в зависимости от наклона поверхности, по которой она едет.
	RaycastHit wheel2_ray;
	public float passed_point; // сколько точек (control points) в текущий момент пройдено машиной.
	public float grave; // гравитация.
	int allow_tramplin;
	tramplin_s tramplin_s; // переменная скрипта трамплина, на который наехала машинка.
	public int nitro_count; // существующий 'нитро'.
	int nitro_max_time; // сколько времени длится 'нитро'.
	int nitro_time; // сколько уже идёт 'нитро'.
	public float hydraulics; // переменная от гидравлики. Чем она выше - тем хуже машина реагирует на какие-то повреждения по корпусу.
	public int lvl_weapon; // уровень оружия
	public int lvl_nitro;
	public float lvl_engine;
	public float lvl_tire;
	public float lvl_armor;
	public float lvl_hydra;
	GameObject[] all_points; // массив для всех контрольных точек.
	int points_count; // количество всех точек.
	control_point_s curr_point_s; // скрипт тестируемой точки.
	/// <summary>
	/// Indexed by control_point_s.index, so a track may have at most 200 control points.
	/// </summary>
	Vector3[] array_points = new Vector3[200]; // массив для хранения трёхмерных координат точек.
	Quaternion[] rot_points = new Quaternion[200];
	int current_point;
	int close_to_point;
	int coll_with_finish;
	[Header(">>>>>---CONTROL VARIABLES")]
	public GameObject[] meshes; // массив для хранения разных моделей машины.
	Vector3 save_point; // сохранённое положение машины.
	Quaternion save_point_rot; // его поворот.
	public int was_finish; // 1 - машина прошла эту гонку, иначе - 0
	public float speed; // скорость.

	/* система стрельбы */

	enemy_s[] enemy_s = new enemy_s[5]; // скрипт каждого противника.
	int total_enemys; // колво вражеских машин на карте.		
	public Texture2D aim_image;
	int total_enemy; // количество всех машин противников. 
	GameObject[] all_enemy; // сами объекты машин противников.
	enemy_s[] enemy_in_close = new enemy_s[5]; // противники, на которых смотрит прицел (проверка RayCast)
	enemy_s[] enemy_on_screen = new enemy_s[5]; // противники в поле зрения.
	int on_screen_count; // количество предыдущих.
	int forward_count; // количество машин перед нами.
	float enemy_dist; // растояние до ближайшей машины.
	public enemy_s closed_enemy;
	float curr_enemy_dist; // растояние до тестируемой машины.
	public GUIStyle font; // какой-то бесполезный шрифт ДЛЯ ТЕСТОВ.
	RaycastHit[] ray_to_enemy = new RaycastHit[5]; // лучи для нахождениия машин в прицеле.
	float aim_width; // размер по ширине.
	float aim_height; // размер по высоте.
	float aim_rot; // вращение самого прицела.
	GameObject cannon; // объект с самой пушкой.
	Quaternion cannon_rot; // кватернион поворота орудия.
	public float hp; // уровень жизни.
	public float base_max_speed; // новая макс. скорость.

	public GameObject[] bullets = new GameObject[5]; // снаряд.
	GameObject bullet_point; // точка, с которой вылетает снаряд.
	GameObject my_bullet;
	public GameObject[] bullets_flash = new GameObject[5]; // вспышки с пушек.
	Collider my_collider_obj;
	int start_shot; // счётчик кадров текущего выстрела.
	
	/* Works for B5 (электрошокер) */
	
	GameObject mesh_for_b5; // текстура для bullet5
	Renderer mesh_for_b5_rend;
	float shock_time;
	controller_s my_controller_s; // скрипт контроллера (главные настройки игры).
	int shock_turn;
	Collider[] control_collider = new Collider[200]; // коллайдеры контрольных точек.
	Collider[] all_trigger = new Collider[10]; // коллайдеры, в которые врезалась машина в текущем кадре.
	int trigger_count;
	int in_array; // 1 - если данный объект уже есть в массиве all_triggers, если нет, то 0.
	public GameObject big_exp; // префаб для большого взрыва.
	public GameObject end; // префаб, за которым следит камера после взрыва машины.
	player_car_end_s end_s; // скрипт этого префаба
	
	int destroy_time; // 1 - если машина взорвалась, иначе - 0.
	public GameObject flare; // префаб для визуализации удара.
	public GameObject skid_trail; // префаб для скидмарок.
	GameObject my_skidmark; // 2 юзовских шлейфа, ссоответственно.
	GameObject my_skid_trail;
	GameObject my_skid_trail2;
	int skid_create; // 1 - если шлейфы созданы, 0 - если нет.
	int allow_skid; // 1 - если скидмарки можно создавать, иначе - 0
	public GameObject wheel_smoke; // префаб для дыма с колёс + переменные описывающие, что что с чем является.
	GameObject my_wheel_smoke1;
	GameObject my_wheel_smoke2;
	ParticleEmitter my_wheel_smoke1_emit;
	ParticleEmitter my_wheel_smoke2_emit;
	int start_smoke; // 1 - если машина тронулась с места, иначе - 0
	float shake_after_air; // сколько машина пробыла в воздухе.

	/* нитро */
	ParticleEmitter my_nitro_emit;
	ParticleEmitter my_nitro_emit2;
	public float cam_up; // подъём камеры.

	float add_cam_speed;
	float koeef_speed; // коэф. скорости.
	float turn_speed; // скорость поворота машин в зависимости от 'q'.

	float hp_down_coll; // сколько hp отнимается при коллизиях.
	ParticleEmitter tire_smoke1_rend; // переменные для дыма с "покрышек" при поворотах.
	ParticleEmitter tire_smoke2_rend;
	public GameObject fallen_smoke; // префаб для дыма при сильном падении с трамплина.

	/* эффекты повреждений машинки */

	public GameObject sound_fall; // звук при падении.
	AudioSource my_sound_fall;
	GameObject my_sound_fall_obj;
	ParticleEmitter damage_ef1_rend;
	ParticleEmitter damage_ef2_rend;
	ParticleEmitter damage_ef3_rend;

	/* Старт */

	public int damage_rel;
	public int start_race;
	public float first_speed;
	public int allow_speed_ef;
	public float add_speed;
	int down_sprint;
	int finish;
	int allow_blur; // 1 - если включены визуальные эффекты (blur), иначе - 0.
	gui_s gui_s; // скрипт отображения интерфейса из объекта "gui"
	public float bonus;
	float bonus_value;
	GameObject[] all_tramplines;
	int one_nitro_ef;
	ParticleEmitter drive_smoke_rend;
	public GameObject barrels_set; // случайная бочка на трассе.
	GameObject my_barrels_set;
	float curr_res; // разрешение.
	
	GameObject[] all_decor; // массив всех декоративных объектов (не управляемых моделей).
	int decor_count; // кол-во таких объектов.
	decor_controller_s decor_controller_s; // скрипт таких объектов.
	GameObject decor_obj;

	public float sound_value; // звуки (громкость).
	public GameObject sound_nitro; // звук 'нитро'.
	AudioSource my_sound_nitro;
	GameObject my_sound_nitro_obj;
	public GameObject sound_back; // бибибиби при езде назад.
	AudioSource my_sound_back;
	GameObject my_sound_back_obj;
	int one_sound_back; // чтобы не было часто звуков.
	
	int create_barrels; // создание случайной бочки.
	public GameObject[] sound_weapon = new GameObject[5]; // звуки при выстрелах.
	GameObject my_sound_weapon;
	public GameObject sound_car_exp; // звук при взрыве.
	GameObject my_sound_car_exp;
	public GameObject sound_collision; // звук при коллкзии.
	GameObject my_sound_collision;
	int start_sound_collision; // коллдаун для sound_collision, чтобы не было часто звука.
	RaycastHit corner_ray1; // луч из одного из углов машины.
	RaycastHit corner_ray2; // то же самое, но 2-й и с другой стороны.
	public GameObject sound_shocker_ef; // звук электрошокера.
	GameObject my_sound_shocker_ef;

	float difference_angle; // разница поворота камеры и машины.
	float side_speed; // боковая скорость.
	Renderer light1; // фары.
	Renderer light2;
	float light_alpha; // насыщение свечения фар.
	float slow_speed; // приближение камеры при торможении.
	int allow_weapon; // 1 - если оружие открыто, иначе - 0
	float new_s; // новая скорость.
	float new_a; // новое ускорение
	public int button_rel; // задержка для покадрового нажатия кнопки
	public int was_exp; // 1 - если машина взорвалась, иначе - 0
	public int enemys_kills; // количество убитых противников.
	public int camera_view; // 1 - если камера переключилась на вид из кабины, иначе - 0
	
	string language; // язык

	/* Для андроида (все значения приведены ниже) */

	public float android_acceleration;
	public float android_break;
	public float android_left;
	public float android_right;
	public float android_attack;
	public float android_nitro;
	float screen_turn_x; // поворот машинки по экрану телефона.
	float previousYPos; // Y позиция прошлого кадра.
	public int control_type; // тип управления 0 - крестовина, 1 - наклоны.
	int allowTimer; // таймер позицции.
	float timer;
	int rotateCar; // поворачиваем машину, когда она оторвалась от дороги.

	/// <summary>
	/// Public serialized fields assigned here, such as skid_balance and hp, can be replaced by the
	/// values stored with the component in the scene or prefab.
	/// </summary>
	public player_car_s() { // конструктор класса.
		skid_balance = 0.1f;
		wheels = new GameObject[4];
		nitro_max_time = 300;
		array_points = new Vector3[200];
		rot_points = new Quaternion[200];
		this.enemy_s = new enemy_s[5];
		enemy_in_close = new enemy_s[5];
		enemy_on_screen = new enemy_s[5];
		ray_to_enemy = new RaycastHit[5];
		hp = 1;
		bullets = new GameObject[5];
		bullets_flash = new GameObject[5];
		control_collider = new Collider[200];
		all_trigger = new Collider[10];
		turn_speed = 1;
		hp_down_coll = 0.001f;
		bonus_value = 200;
		sound_weapon = new GameObject[5];
		allow_weapon = 1;
		allow_blur = 1;
		all_decor = new GameObject[15];
	} // конструктор класса.

	public virtual void Start() {

		PlayerPrefs.GetString("language");

		refresh_control();
		
		language = PlayerPrefs.GetString("language");
		// This overrides the inspector value. The upgrade math below reads max_speed as this 1.2
		// reference. nitro_control replaces max_speed with base_max_speed each step from then on.
		max_speed = 1.2f;
		max_acceleration = 0.005f;
		all_tramplines = GameObject.FindGameObjectsWithTag("tag_tramplin");
		gui_s = GameObject.Find("gui").GetComponent("gui_s") as gui_s;
		GameObject.Find("real_camera").SendMessage("blur_off");
		car_mesh_number = PlayerPrefs.GetInt("car_number");
		lvl_armor = PlayerPrefs.GetInt("lvl_armor" + car_mesh_number);
		lvl_hydra = PlayerPrefs.GetInt("lvl_hydra" + car_mesh_number);
		lvl_tire = PlayerPrefs.GetInt("lvl_tire" + car_mesh_number);
		lvl_engine = PlayerPrefs.GetInt("lvl_engine" + car_mesh_number);
		lvl_weapon = PlayerPrefs.GetInt("lvl_weapon" + car_mesh_number);
		lvl_nitro = PlayerPrefs.GetInt("lvl_nitro" + car_mesh_number);
		// Only the chosen model stays and the others are destroyed, so meshes[car_mesh_number]
		// must exist.
		for (i = 0; i < meshes.Length; i++){
			if (i != car_mesh_number){
				Destroy(meshes[i]);
			}
		}
		my_rigidbody = (Rigidbody)this.gameObject.GetComponent(typeof(Rigidbody));
		my_camera = GameObject.Find("camera");
		my_rot_obj = Instantiate(rot_obj, transform.position, transform.rotation); // создание объекта, за которым будет ехать машина.
		my_rot_obj.name = "player_rot_obj";
		my_skidmarks_point1 = Instantiate(skidmark_point, Vector3.zero, Quaternion.Euler(0,0,0)); // созданий объектов-точек для ю з а.
		my_skidmarks_point2 = Instantiate(skidmark_point, Vector3.zero, Quaternion.Euler(0,0,0));
		all_control_points = GameObject.FindGameObjectsWithTag("tag_control_point"); // массив из всех контрольных точек на уровне.
		// Starts as a random fraction below 0.001. points_verefy adds whole points on top, so the
		// integer part still equals the points passed.
		passed_point = Random.value * 0.001f;
		all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
		// enemy_s and the other enemy arrays hold 5 entries, so at most 5 cars tagged tag_enemy
		// are expected here and in shot_system.
		for (i = 0; i < all_enemy.Length; i++) enemy_s[i] = all_enemy[i].GetComponent("enemy_s") as enemy_s;
		total_enemy = GameObject.FindGameObjectsWithTag("tag_enemy").Length;
		// Screen.height is an int, so this is integer division. FixedUpdate recomputes the size
		// using 7.
		aim_width = Screen.height/8;
		aim_height = aim_width;

		base_max_speed = max_speed;
		shot = lvl_weapon;
		nitro_count = lvl_nitro;

		// Cars below 7 gain 0.1 top speed per number, except car 1, which keeps the base. They
		// also lose their AudioSource and hide the Siren object. Cars 7 and up gain 0.1 per number
		// minus 0.7, so car 8 gains 0.1.
		if (car_mesh_number < 7){
			if (car_mesh_number != 1) base_max_speed += car_mesh_number * 0.1f;
			Destroy(GetComponent(typeof(AudioSource)));
			GameObject.Find("Siren").SetActive(false);
		} else {
			base_max_speed += car_mesh_number * 0.1f - 0.7f;
		}
		max_acceleration += car_mesh_number * 0.0005f;
		skid_balance += car_mesh_number * 0.005f;
		armor += car_mesh_number * 0.4f;
		hydraulics += car_mesh_number * 0.2f;

		// Engine levels add a fixed 0.018 per level, because max_speed is still 1.2 here;
		// lvl_engine 5 adds 0.09.
		base_max_speed += max_speed * 0.15f / 10 * lvl_engine;
		// This reads the value already raised by the car number, so each engine level adds 3% of
		// that value, not 3% of 0.005.
		max_acceleration += max_acceleration * 0.3f / 10 * lvl_engine;
		// Tire, armor and hydraulics levels add 4%, 13% and 13% per level of the value reached so
		// far.
		skid_balance += skid_balance * 0.4f / 10 * lvl_tire;
		armor += armor * 1.3f / 10 * lvl_armor;
		hydraulics += hydraulics * 1.3f / 10 * lvl_hydra;

		my_controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
		
		// Only the part of base_max_speed above 1.2 is kept, at 62%. Car 3 with no engine level
		// has 0.3 extra, kept as 0.186, which gives 1.386 before the 0.65 scale below.
		new_s = base_max_speed - max_speed; // Новая скорость (прибавка к max_speed).
		new_s *= 0.62f;
		base_max_speed = max_speed + new_s;
		// Acceleration is treated the same way around 0.0045. Car 0 with no levels has 0.005, so
		// 0.0005 is kept at 75% and the result is 0.004875.
		new_a = max_acceleration - 0.0045f; // Так же как и выше.
		new_a *= 0.75f;
		max_acceleration = 0.0045f + new_a;
		print(max_acceleration);
		// All speed figures are scaled by 0.65 in one place: a top speed of 1.386 becomes about
		// 0.90, and acceleration 0.004875 becomes about 0.0032.
		koeef_speed = 0.65f;
		base_max_speed *= koeef_speed; // Новый макс. speed машины.
		max_acceleration *= koeef_speed;
		// skid_balance is scaled twice, by 0.65 and then by 0.6, so 0.1 ends at 0.039. car_moving
		// needs it below 0.1 to keep its turn divisor positive; car 10 with lvl_tire 10 ends at
		// about 0.082.
		skid_balance *= koeef_speed;
		// turn_speed ends at 1 × 0.65 × 0.35 = 0.2275.
		turn_speed *= koeef_speed * 0.35f;
		skid_balance *= 0.6f;
		// The stored setting is divided by 100 for AudioSource.volume, so 100 gives full volume 1
		// and 50 gives 0.5.
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
		armor *= 1.3f;
		camera_view = PlayerPrefs.GetInt("camera_view");
		driver_name = PlayerPrefs.GetString("user_name");
		if (driver_name == string.Empty || driver_name == " ") driver_name = "Player";
		// lap_completed_event compares this name with gui_s.places[0], so it must be set before
		// the first lap.
		if (language == "rus") driver_name = "Вы";
		GetComponent<Rigidbody>().drag = 9;
		previousYPos = 0;
	}

	public virtual void FixedUpdate() {

		cam_up = 0;

		// Tilting left (negative x) gives a positive value and tilting right a negative one, then
		// the result is scaled by 20, so x of -0.1 gives 2. With control_type 1 the tilt is
		// dropped, so only control_type 0 steers by tilt.
		screen_turn_x = Input.acceleration.x;
		if (screen_turn_x < 0) screen_turn_x = Mathf.Abs(screen_turn_x);
		else screen_turn_x = -screen_turn_x;
		screen_turn_x *= 20;
		if (control_type == 1) screen_turn_x = 0;
		
		// Only cars 7 and up keep their AudioSource, see Start.
		if (GetComponent(typeof(AudioSource))) GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sound_value") / 100;

		aim_width = Screen.height/7;
		aim_height = aim_width;

		// Cycles from 0 to 40, one step per FixedUpdate.
		button_rel++;
		if (button_rel == 41) button_rel = 0;

		// car_init runs on the second step and race logic starts after step 25, so wheels,
		// emitters and control points are found before anything reads them.
		if (step < 30) step++; // как только step достигнет числа 30 - больше не меняется.
		if (step == 2) car_init();
		if (step > 25){
			// first_speed_mode runs until start_race_now sets start_race to 1.
			if (start_race == 0) first_speed_mode(); // разгон на старте
			if (start_race == 1){
				wheels_anim(); // движение колёс
				// The order of these calls matters. points_verefy reads the triggers gathered in
				// the last physics step. car_moving runs before nitro_control, so it uses the
				// acceleration and max_speed set on the previous step. car_moving also clears
				// car_reset_time on road before car_reset_function adds to it.
				points_verefy(); // проверки на нахождение точки
				car_moving(); // движение машины
				skidmark_control(); // ю з
				nitro_control(); // нитро
				car_reset_function(); // восстановить нормальное положения
				damage_ef(); // эф при повреждениях
				shot_system(); // пушки
				down_speed_collider();
			}
		}
		// Camera and hp logic run from the first step, even before the race starts.
		camera_control(); // камера
		hp_control();

		ground = 0;
		my_rigidbody.ResetInertiaTensor(); // сброс машины.
		float yPos = gameObject.transform.position.y;
		float yPosDiff = yPos - previousYPos;
		// A rise of 0.2 or more in one step gets an extra upward impulse of 10 times the rise, so
		// 0.3 gives 3. The impulse is skipped for about 3 seconds after a respawn, while
		// allowTimer is 1.
		if (allowTimer != 1 && yPosDiff >= 0.2f && step > 25) my_rigidbody.AddForce(0, 10 * yPosDiff,0,ForceMode.Impulse);
		previousYPos = gameObject.transform.position.y;
		
		// Time.deltaTime inside FixedUpdate is the fixed step, so timer measures seconds since the
		// respawn.
		if (timer > 3){
			allowTimer = 0;
			timer = 0;
		} else if (allowTimer == 1) timer += Time.deltaTime;
	
		// While off the road the car pitches 0.4 degrees per step; any road contact clears
		// rotateCar.
		if (rotateCar == 1){
			float xRot = transform.localRotation.eulerAngles.x;
			float yRot = transform.localRotation.eulerAngles.y;
			float zRot = transform.localRotation.eulerAngles.z;
			xRot = xRot + 0.4f;
			Vector3 q = new Vector3(xRot, yRot, zRot);
			Quaternion newPlayerRot = transform.localRotation;
			newPlayerRot.eulerAngles = q;
			transform.localRotation = newPlayerRot;
		}

		refresh_control();
	}

	/// <summary>
	/// Leaving any road collider starts the pitch in FixedUpdate.
	/// </summary>
	public virtual void OnCollisionExit(Collision collisionInfo) { // когда машина не на земле
		if (collisionInfo.gameObject.name == "road") rotateCar = 1;
	}

	/// <summary>
	/// This runs once per touching collider each physics step, so the costs below repeat on every
	/// step of contact.
	/// </summary>
	public virtual void OnCollisionStay(Collision coll){ // если машина в контакте с объектом - проверяем с чего.
		if (coll.gameObject.name == "road"){ // если с дорогой - машина на земле.
			ground = 1;
			rotateCar = 0;
		}

		else { // если с не дорогой - отоскакивает.
			// The side rays from the last car_reset_function call decide the push. A hit along
			// transform.right gives -speed/3, so speed 0.9 gives -0.3, which car_moving then
			// decays by a tenth per step.
			if (ray_left.collider != null) side_speed = -speed / 3;
			if (ray_right.collider != null) side_speed = speed / 3;
			down_sprint = 0;
			// At most 15 flare objects exist at a time.
			if (speed > 0.1f && GameObject.FindGameObjectsWithTag("tag_clash_flare").Length < 15) Instantiate(flare, coll.contacts[0].point - new Vector3(0, 0.5f, 0), flare.transform.rotation); // визуализация коллизии.
			if (coll.gameObject.tag == "tag_enemy"){ // если контакт с вражеской машиной и у нас была скорость, то отнимаем hp.
				// damage_rel is raised to at most 10 in damage_ef and cleared here, so this damage
				// lands at most once every 4 steps.
				if (speed > 0.1f && damage_rel > 3){
					damage_rel = 0;
					hp -= hp_down_coll / 2;
					my_controller_s.SendMessage("cam_quake", new Vector3(0.01f, 0.01f, 20));
				}
			}
			else if (coll.gameObject.name == "barrel"){
				my_controller_s.SendMessage("cam_quake", new Vector3(0.1f, 0.01f, 20));
				// Barrel contact also costs 0.15/armor on every step of contact, without the
				// damage_rel limit.
				hp -= 0.15f / armor;
				coll.gameObject.SendMessage("up", speed);
				if (speed > 0.3f){
					speed -= 0.01f / hydraulics;
					if (speed < 0) speed = 0;
				}
				if (speed > 0.1f && damage_rel > 3){
					damage_rel = 0;
					hp -= hp_down_coll;
					my_controller_s.SendMessage("cam_quake", new Vector3(0.01f, 0.01f, 20));
				}
			}
			else if (coll.gameObject.name != "tramplin"){ // тут два варианта коллизиии. 1 - очень мяхкая. 2 - жестковатая.
				if (speed > 0.1f && damage_rel > 3){
					damage_rel = 0;
					hp -= hp_down_coll / 2;
				}

				// ray_back starts 4.5 behind and 2 above the car and runs 10 forward, so it
				// reaches 5.5 ahead. A hit takes a flat 0.1 off speed and allows the sound only
				// every 100 steps.
				if (ray_back.collider != null){
					my_controller_s.SendMessage("cam_quake_force", new Vector3(1 * speed, 0.01f, 20));
					if (speed > 0.4f){
						if (start_sound_collision > 99){
							start_sound_collision = 0;
							my_sound_collision = Instantiate(sound_collision, transform.position, transform.rotation);
							my_sound_collision.GetComponent<AudioSource>().volume = sound_value;
							Destroy(my_sound_collision, 3);
						}
					}

					if (speed > 0.1f){
						speed -= 0.1f;
						if (speed < 0) speed = 0;
					}
				} else {
					// Without a ray_back hit, speed above 0.4 drops by 0.2/hydraulics and the
					// sound may repeat after 20 steps.
					if (speed > 0.4f){
						speed -= 0.2f / hydraulics;
						if (speed < 0) speed = 0;
					}
					if (speed > 0.4f){
						if (start_sound_collision > 20){
							start_sound_collision = 0;
							my_sound_collision = Instantiate(sound_collision, transform.position, transform.rotation);
							my_sound_collision.GetComponent<AudioSource>().volume = sound_value;
							Destroy(my_sound_collision, 3);
						}
					}
				}
			}
			if (speed > 0.2f) my_controller_s.SendMessage("cam_quake", new Vector3(0.1f, 0.01f, 40));
		}

		/* При контакте с трамплином проверяем, что за трамплин. Если прыжок разрешён - скорость резко подскачивает. */

		if (coll.gameObject.name == "tramplin"){
			// Any non-ramp contact in the same step, such as the road, sets allow_tramplin back to
			// 1. The ramp's allow_jump flag is therefore what limits the boost to once per lap;
			// lap_completed_event re-arms it.
			if (allow_tramplin == 1){
				allow_tramplin = 0;
				// tramplin_s sits on the parent of the collider named tramplin.
				tramplin_s = coll.gameObject.transform.parent.GetComponent("tramplin_s") as tramplin_s; // находим скрипт трамплина.
				if (tramplin_s.allow_jump == 1){ // если прыжок трамплина разрешён, то даём этот прыжок (родитель 'tramplin' -- сам трамплин, там где 'tramplin_s').
					tramplin_s.allow_jump = 0;
					// For example 0.8 becomes 1.2, the cap car_moving applies.
					speed *= 1.5f;
				}
			}
		} else {
			allow_tramplin = 1; // если не на трамплине - ставим флаг разрешения прыжка обратно.
		}
		
	}

	public virtual void wheels_anim() {
		my_wheel_smoke1.transform.rotation = Quaternion.Euler(0,0,0);
		my_wheel_smoke2.transform.rotation = Quaternion.Euler(0,0,0);
		wheel_speed = speed*30; // 30 - коеффициент "тупости" колёс.

		for (i = 0; i < 4; i++){ // вращение колёс.
			wheels[i].transform.Rotate(wheel_speed,0,0);
		}
		// Caps q at ±40 with control_type 1 and at ±20 otherwise.
		if (control_type == 1){
			if (q > 40) q = 40;
			if (q < -40) q = -40;
		} else {
			if (q > 20) q = 20;
			if (q < -20) q = -20;
		}

		// The front wheel is reset before turning by -q, so the steer angle never accumulates;
		// wheel2 copies its world rotation.
		wheel1.transform.localRotation = Quaternion.Euler(0,0,0); // кручение передних колёс.
		wheel1.transform.Rotate(0,-q,0);
		wheel2.transform.rotation = wheel1.transform.rotation;
		
		// Body roll is q/5, at most 4 or 8 degrees. Quaternion.Lerp clamps t to 0..1, so the body
		// holds its roll at zero or negative speed.
		body.transform.localRotation = Quaternion.Lerp(body.transform.localRotation, Quaternion.Euler(0,0,q/5), 0.3f * speed); // наклоны кузова при езде
	}

	/// <summary>
	/// (start_pos + dir - start_pos) is just dir. On a miss the default RaycastHit is returned,
	/// whose collider and rigidbody are null; callers test for that.
	/// </summary>
	public virtual RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist){ // создание луча и вывод его RayCast Hit.
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized*dist, Color.white); // весь луч.
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized*0.1f, Color.blue); // начало луча.
		
		RaycastHit hit = new RaycastHit();
		RaycastHit hit2 = new RaycastHit();

		Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out hit, dist);

		return hit;
	}

	public virtual void car_reset_function(){
		// ray_left casts along transform.right and ray_right along -transform.right.
		ray_left = my_ray(transform.position, transform.right, 3);
		ray_right = my_ray(transform.position, -transform.right, 3);
		ray_up = my_ray(transform.position, transform.up, 1.5f);
		ray_back = my_ray(transform.position - transform.forward * 4.5f + transform.up * 2, transform.forward, 10);

		// Each of the four rays touching road, and being below y 0, adds 1 per step, so up to 5
		// per step. car_moving clears the count whenever the nose ray finds road.
		if (ray_back.collider != null){
			if (ray_back.collider.name == "road") car_reset_time++;
		}

		if (ray_left.collider != null){
			if (ray_left.collider.name == "road") car_reset_time++;
		}

		if (ray_right.collider != null){
			if (ray_right.collider.name == "road") car_reset_time++;
		}

		if (ray_up.collider != null){
			if (ray_up.collider.name == "road") car_reset_time++;
		}

		if (transform.position.y < 0){
			car_reset_time++;
		}

		// Past 50 the car blinks: renderers go off at visible_rel 10 and on at 20, a 20-step
		// cycle. Past 200 it respawns; lying with two rays on road takes about 100 steps to get
		// there.
		if (car_reset_time > 50){
			visible_rel++;

			if (visible_rel == 10) {
				for (i = 0; i < my_renderer.Length; i++){
					if (my_renderer[i].name != "mesh_for_b5") ((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = false;
				}
			}
			if (visible_rel == 20){
				for (i = 0; i < my_renderer.Length; i++){
					if (my_renderer[i].name != "mesh_for_b5") ((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = true;
				}
				visible_rel = 0;
			}

			if (car_reset_time > 200){
				near_dist = 1000;

				if (save_point == Vector3.zero) { // если мы не успели сохраниться - возвращаемся в начало, к первой точке
					transform.position = array_points[0];
					transform.rotation = rot_points[0];
				} else { // иначе - к последней сохранённой точке
					transform.position = save_point;
					transform.rotation = save_point_rot;
				}

				// All renderers are turned back on except mesh_for_b5, which only bullet5_shock
				// shows.
				for (i = 0; i < my_renderer.Length; i++){
					((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = true;
					if (my_renderer[i].name == "mesh_for_b5") ((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = false;
				}
				car_reset_time = 0;

				destroy_time = 0;
				hp = 1;
				speed = 0;
				// This holds off the lift impulse in FixedUpdate for about 3 seconds after the
				// move.
				allowTimer = 1;
			}
		}
	}

	public virtual void car_init() { // инициализация машины при её создании + перменные для массивов.
		my_children = this.gameObject.GetComponentsInChildren(typeof(Transform));
		my_renderer = this.gameObject.GetComponentsInChildren(typeof(Renderer));


		for (i = 0; i < my_children.Length; i++){
			// Skid points sit 0.4 below the front wheels, or 0.7 for car 4, and are parented to
			// the car so they follow it.
			float y_smoke = -0.4f;
			if (car_mesh_number == 4) y_smoke = -0.7f;
			// Parts are found only by exact child names. A missing name leaves its field null, and
			// its first use fails.
			if (my_children[i].name == "wheel1"){ // присвоение соответственным переменным определённых частей машинки.
				wheels[0] = my_children[i].gameObject;
				my_skidmarks_point1.transform.position = wheels[0].transform.position + new Vector3(0,y_smoke,0);
				my_skidmarks_point1.transform.parent = this.transform;
			}
			if (my_children[i].name == "wheel2"){
				wheels[1] = my_children[i].gameObject;
				my_skidmarks_point2.transform.position = wheels[1].transform.position + new Vector3(0,y_smoke,0);
				my_skidmarks_point2.transform.parent = this.transform;
			}
			if (my_children[i].name == "wheel3"){
				wheels[2] = my_children[i].gameObject;
				// Wheel smoke goes on the rear wheels, wheel3 and wheel4.
				my_wheel_smoke1 = Instantiate(wheel_smoke, wheels[2].transform.position, Quaternion.Euler(0,0,0));
				my_wheel_smoke1.transform.parent = wheels[2].transform;;
				my_wheel_smoke1_emit = (ParticleEmitter)my_wheel_smoke1.GetComponent(typeof(ParticleEmitter));
				
			}
			if (my_children[i].name == "wheel4"){
				wheels[3] = my_children[i].gameObject;
				my_wheel_smoke2 = Instantiate(wheel_smoke, wheels[3].transform.position, Quaternion.Euler(0,0,0));
				my_wheel_smoke2.transform.parent = wheels[3].transform;
				my_wheel_smoke2_emit = (ParticleEmitter)my_wheel_smoke2.GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "wheel1_") wheel1 = my_children[i].gameObject;
			if (my_children[i].name == "wheel2_") wheel2 = my_children[i].gameObject;
			if (my_children[i].name == "body") body = my_children[i].gameObject;
			if (my_children[i].name == "cannons") cannon = my_children[i].gameObject;
			if (my_children[i].name == "bullet_point") bullet_point = my_children[i].gameObject;
			if (my_children[i].name == "mesh_for_b5") mesh_for_b5 = my_children[i].gameObject;
			if (my_children[i].name == "nitro_trail") my_nitro_emit = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			if (my_children[i].name == "nitro_trail2") my_nitro_emit2 = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			if (my_children[i].name == "tire_smoke1") tire_smoke1_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			if (my_children[i].name == "tire_smoke2") tire_smoke2_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			if (my_children[i].name == "damage_ef1") damage_ef1_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			if (my_children[i].name == "damage_ef2") damage_ef2_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			if (my_children[i].name == "damage_ef3") damage_ef3_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			if (my_children[i].name == "drive_smoke") drive_smoke_rend = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			if (my_children[i].name == "lamp_light1") light1 = (Renderer)my_children[i].GetComponent(typeof(Renderer));
			if (my_children[i].name == "lamp_light2") light2 = (Renderer)my_children[i].GetComponent(typeof(Renderer));
		}
		// This uses the collider of the model kept in Start.
		my_collider_obj = meshes[car_mesh_number].GetComponent<Collider>();
		mesh_for_b5_rend = (Renderer)mesh_for_b5.GetComponent(typeof(Renderer));
		mesh_for_b5_rend.enabled = false;

		all_points = GameObject.FindGameObjectsWithTag("tag_control_point"); // нахождение всех контрольных точек (control point)
		points_count = all_points.Length; // количество таких точек.
		// This orders points by control_point_s.index: slot i2 gets the point whose index is i2.
		// Indexes must run from 0 to count-1 with no gaps, and there can be at most 200 points;
		// otherwise slots stay zero or the arrays overflow. Points found with indexes 2, 0, 1 are
		// stored as the second, third and first found.
		for (i2 = 0; i2 < points_count; i2++){ // по нумеру...
			for (i = 0; i < points_count; i++){ // просеивание массива "all_points" на поиск нужного нам номера.
				curr_point_s = all_points[i].GetComponent("control_point_s") as control_point_s; 
				if (curr_point_s.index == i2){
					array_points[i2] = all_points[i].transform.position;
					rot_points[i2] = all_points[i].transform.rotation;
					control_collider[i2] = (Collider)all_points[i].GetComponent(typeof(Collider));
				}
			}
		}

		my_rigidbody.mass = 1.1f;
	}

	/* Движение машины. Это, пожалуй, самый важный метод этого скрипта. */

	public virtual void car_moving() {
		light1.material.SetColor("_TintColor", new Color(1,1,1,light_alpha)); // фары светятся всегда.
		light2.material.SetColor("_TintColor", new Color(1,1,1,light_alpha));

		// This compares yaw only and measures how far the travel direction in my_rot_obj lags the
		// car's heading.
		difference_angle = Quaternion.Angle(Quaternion.Euler(0, transform.rotation.eulerAngles.y,0), Quaternion.Euler(0, my_rot_obj.transform.rotation.eulerAngles.y,0)); // вычисление разницы между углами поворота машины и объекта my_rot_obj.
		
		tire_smoke1_rend.emit = false; // выкл. дыма с колёс.
		tire_smoke2_rend.emit = false;

		// The ray is cast 1 unit down from a point 1 unit ahead of the centre.
		ray_down = my_ray(transform.position + transform.forward, -transform.up, 1); // на земле ли находится машина?

		if (ray_down.collider == null){ // Она находится в воздухе. ...
			// grave rises by 0.15 per airborne step until it passes 4, which takes 27 steps and
			// ends at 4.05. Each step removes grave × 0.65 from the vertical velocity.
			if (grave < 4) grave += 0.15f;
			my_rigidbody.velocity = my_rigidbody.velocity + new Vector3(0,-grave * koeef_speed,0); // гравитация.
			if (shake_after_air < 40) shake_after_air += 1;
		} else { // ...на земле...
			grave = 0; 

			// Landing after more than 30 airborne steps shakes the camera and costs speed: 40
			// steps with hydraulics 1 cost 40/150 = 0.27.
			if (shake_after_air > 30){
				my_controller_s.SendMessage("cam_quake", new Vector3(shake_after_air/100, 0.01f, 40));
				speed -= shake_after_air/150 / hydraulics;
				if (speed < 0) speed = 0;
				Instantiate(fallen_smoke, transform.position, transform.rotation)
			.transform.parent = transform; // создаём префаб дыма.
				my_sound_fall_obj = Instantiate(sound_fall, transform.position, Quaternion.Euler(0,0,0));
				my_sound_fall = (AudioSource)my_sound_fall_obj.GetComponent(typeof(AudioSource));
				my_sound_fall.volume = sound_value;
				my_sound_fall.transform.parent = transform;
				Destroy(my_sound_fall_obj, 2);
			}
			shake_after_air = 0;

			if (speed > 0.3f){
				if (Input.GetKey("a") || Input.GetKey("d") || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || screen_turn_x > 0.001f || screen_turn_x < -0.001f || android_left == 1 || android_right == 1){ // если мы заворачиваем на скорости и не в воздухе - дым с покрышек.
				tire_smoke1_rend.emit = true;
				tire_smoke2_rend.emit = true;
				}
			}
		}

		input_turn = 0;
		input_accel = 0;

		if ((Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Mouse Y") < -0.001f || android_acceleration == 1) && finish == 0){ // если мы жмём вперёд...
				if (car_mesh_number == 3){ // уменьшенная яркость фар у машины 3.
					if (light_alpha < 0.7f) light_alpha += 0.05f;
				} else {
					if (light_alpha < 1) light_alpha += 0.05f;
				}

				if (speed <= 0.1f) start_smoke = 1;
				if (speed > 0.3f){
					if (start_smoke == 1) start_smoke = 0;
				}
			
				// With acceleration 0.0032 it takes about 63 steps to reach 0.2. After that speed
				// rises by 0.0008 per step up to max_speed.
				if (speed < 0.2f){ // если скорость меньше 0.2 - разгоняем машину быстрее.
					if (speed < max_speed){
						speed += acceleration;
					}
				} else {
					if (speed < max_speed){
						speed += acceleration * 0.25f;
					}
				}
				input_accel = 1;

				// Holding the throttle for more than 50 steps with no turn, brake or hit grows
				// add_speed by 0.00015 per step, while speed plus add_speed stays under 1.2.
				if (down_sprint > 50){
					if (speed + add_speed < 1.2f) add_speed += 0.00015f;
				}
		} else {
				if (light_alpha > 0) light_alpha -= 0.01f;
				down_sprint = 0;
				start_smoke = 0;
		}

		if (start_smoke == 1){ // дым с колёс.
			my_wheel_smoke1_emit.emit = true;
			my_wheel_smoke2_emit.emit = true;
		} else {
			my_wheel_smoke1_emit.emit = false;
			my_wheel_smoke2_emit.emit = false;
		}

		if ((Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("Mouse Y") > 0.001f || android_break == 1) && finish == 0){ // едем назад...
				down_sprint = 0;
				// Reverse speed drops by 0.005 per step to about -0.2.
				if (speed > -0.2f) speed -= 0.005f;
				// The reverse sound plays once each time speed passes through the band from 0 to
				// -0.05.
				if (speed < 0 && speed > -0.05f){
					if (one_sound_back == 0){
						one_sound_back = 1;
						my_sound_back_obj = Instantiate(sound_back, transform.position, Quaternion.Euler(0,0,0));
						my_sound_back = (AudioSource)my_sound_back_obj.GetComponent(typeof(AudioSource));
						my_sound_back.transform.parent = transform;
						my_sound_back.volume = sound_value;
						Destroy(my_sound_back_obj, 5);
					}

				} else {
					one_sound_back = 0;
				}
		} else {
				if (speed < 0){
					speed += 0.005f;
					if (speed > 0) speed = 0;
				}
		}

		float q_turn_speed;

		// Turning weakens with speed. With turn_speed 0.2275, skid_balance 0.039 and speed 0.9 the
		// rate is 0.2275/(0.9 × 0.61) ≈ 0.41. At speed 0.3 it would be 1.24 and is capped at 0.5.
		if (speed > 0){
			q_turn_speed = turn_speed/(speed * (1 - skid_balance * 10));
		} else { // если мы едем назад - поворачивать легче, чем если бы мы ехали вперёд.
			q_turn_speed = turn_speed*2;
		}
		if (q_turn_speed > 0.5f) q_turn_speed = 0.5f;

		if (Input.GetKey("a") || Input.GetKey(KeyCode.LeftArrow) || screen_turn_x > 0.025f || android_left == 1){ // поворачиваем влево
			// Keys and on-screen buttons change q only when control_type is 1. With control_type
			// 0, q follows the tilt value, scaled by its size. q changes only on the ground, where
			// grave is 0.
			if (grave == 0){
				if (control_type == 1) q += q_turn_speed;
				else if (screen_turn_x > 0.025f) q += q_turn_speed * screen_turn_x;
			}
			input_turn = 1;
			down_sprint = 0;
		}

		if (Input.GetKey("d") || Input.GetKey(KeyCode.RightArrow) || screen_turn_x < -0.025f || android_right == 1){ // поворачиваем вправо
			if (grave == 0) {
				if (control_type == 1) q -= q_turn_speed;
				else if (screen_turn_x < -0.025f) q += q_turn_speed * screen_turn_x;
			}
			input_turn = 1;
			down_sprint = 0;
		}

		// q eases back by a tenth per step. With control_type 1 this happens only when no turn is
		// held; otherwise it happens always and snaps to 0 below 0.5.
		if (control_type == 1){
			if (input_turn == 0) q -= q/10;
		} else {
			q -= q/10;
			if (Mathf.Abs(q) < 0.5f) q = 0;
		}

		// Coasting loses 0.0007 per step above 0.05 and 0.00005 per step below that.
		if (input_accel == 0){
			if (speed > 0){
				if (speed > 0.05f){
					if (speed > 0) speed -= 0.0007f;
				} else {
					if (speed > 0) speed -= 0.00005f;
				}
				if (speed < 0) speed = 0;
			}
		}

		// /// Поворачиваем машинку, если передние колёса касаются поверхности ///

		if (speed != 0){
			// A q of 20 turns the car 0.67 degrees per step. Below speed 0.1 the turn is scaled by
			// speed × 3, so at 0.05 it is 15%, and in reverse its sign flips.
			max_rot = -q/30;
			if (speed < 0.1f) max_rot *= speed * 3;
			if (car_mesh_number == 4){
				wheel1_ray = my_ray(wheels[0].transform.position, -transform.up, 1.3f);
				wheel2_ray = my_ray(wheels[1].transform.position, -transform.up, 1.3f);
			} else {
				wheel1_ray = my_ray(wheels[0].transform.position, -transform.up, 0.8f);
				wheel2_ray = my_ray(wheels[1].transform.position, -transform.up, 0.8f);
			}
			// The car turns only while at least one front wheel ray hits something. Car 4 uses
			// longer rays.
			if (wheel1_ray.collider != null || wheel2_ray.collider != null) transform.Rotate(0, max_rot, 0);
		}

		if (ray_down.collider != null){
			if (ray_down.collider.name == "road"){
				// Road under the nose ray clears the reset count and turns off any blink still
				// showing.
				if (car_reset_time > 0){
					car_reset_time = 0;
					for (i = 0; i < my_renderer.Length; i++){
						if (my_renderer[i].name != "mesh_for_b5") ((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = true;
					}
				}
			}
		}

		// The clamp to 1.2 is applied before add_speed is taken back, so it also lowers the stored
		// speed: 1.15 plus 0.1 is cut to 1.2, which leaves 1.1 afterwards.
		speed += add_speed;
		if (speed > 1.2f) speed = 1.2f;

		Vector3 speed_moving;
		// Travel follows my_rot_obj, not the car's own heading. speed is distance per physics
		// step.
		speed_moving = my_rot_obj.transform.forward * speed;
		speed_moving += transform.right * side_speed;
		my_rigidbody.MovePosition(transform.position + speed_moving);

		my_rot_obj.transform.position = transform.position;
		side_speed -= side_speed/10;

		// my_rot_obj turns toward the car by skid_balance/speed per step, for example 0.039/0.9 ≈
		// 0.043. At speed the heading therefore leads the travel direction and the car drifts.
		// Once speed drops below skid_balance, t passes 1 and it follows at once; in reverse t is
		// 0.5.
		if (speed > 0) my_rot_obj.transform.rotation = Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation, skid_balance/speed);
		else my_rot_obj.transform.rotation = Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation, 0.5f);
		// Only yaw is kept, so pitch and roll never affect the travel direction.
		my_rot_obj.transform.rotation = Quaternion.Euler(0, my_rot_obj.transform.rotation.eulerAngles.y, 0);

		speed -= add_speed; // прибавка действует только на этот кадр, поэтому вычитаем её обратно.
		// Speed above max_speed, from a ramp or after nitro ends, bleeds off by 1/30 of the excess
		// per step.
		if (speed > max_speed) speed -= (speed - max_speed) / 30;

		// down_sprint counts up to 100. Turning, braking, hits or releasing the throttle reset it,
		// and while it is below 50, add_speed decays by 1/20 per step.
		if (down_sprint < 100) down_sprint++;
		if (down_sprint < 50) add_speed -= add_speed/20;

		if (speed > 0.3f){ // дым при езде
			drive_smoke_rend.emit = true;
		} else {
			drive_smoke_rend.emit = false;
		}
		
		if (create_barrels > 0){
			create_barrels++;
			if (create_barrels == 3) create_barrels = 0;
		}

		// Cooldown for the collision sound, read in OnCollisionStay.
		if (start_sound_collision < 100) start_sound_collision++;
	}

	public virtual void camera_control(){ // контроль камеры.
		if (destroy_time == 0){ // если мы не взорвались (см. взрыв в методе "hp_control") - то продолжаем показывать вид с камеры...
			my_camera.transform.position = transform.position;
			// Roll is q/5 times speed, so it grows with both steering and speed.
			rot = Quaternion.Euler(10, transform.rotation.eulerAngles.y, (q/5)*(speed)); // с наклоном при повороте уже когда едем (т.е. с этим speed)
			my_camera.transform.rotation = Quaternion.Lerp(my_camera.transform.rotation, rot, 0.05f);

			// add_cam_speed follows speed/2 by 0.01 per step. At speed 1 the camera sits 8 + 2 ×
			// 0.5 = 9 back, and braking can bring it up to 2 closer.
			if (add_cam_speed < speed/2) add_cam_speed += 0.01f;
			if (add_cam_speed > speed/2) add_cam_speed -= 0.01f;

			dist_from_car = 8 + 2 * add_cam_speed;

			dist_from_car -= slow_speed; // при торможении камера приближается к машине.

			if (Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("Mouse Y") > 0.001f || android_break == 1){
				if (speed > 0){
					if (slow_speed < 2) slow_speed += 0.03f;
				} else {
					if (slow_speed > 0) slow_speed -= 0.03f;
				}
			} else {
				if (slow_speed > 0) slow_speed -= 0.03f;
			}

			// The camera moves back along its own forward, so the offset follows its lagging
			// rotation.
			my_camera.transform.Translate(Vector3.forward * -dist_from_car);

			camera_ray = my_ray(transform.position, my_camera.transform.position - transform.position, Vector3.Distance(transform.position, my_camera.transform.position));

			// Only colliders that have a parent can pull the camera in, and enemy cars and the
			// player car are ignored. The camera is then placed at the hit distance behind the
			// car.
			if (camera_ray.collider != null && camera_ray.collider.transform.parent != null){ // если луч между камерой и машиной попал во что-то - ставим камеру перед преградой.
				if (camera_ray.collider.transform.parent.tag != "tag_enemy" && camera_ray.collider.transform.parent.name != "player_car"){
					my_camera.transform.position = transform.position;
					
					curr_dist_cam = Vector3.Distance(transform.position, camera_ray.point);

					my_camera.transform.Translate(Vector3.forward * -curr_dist_cam);
				}
			}

			// Height is added after the obstacle check, so the lift is not tested against walls.
			my_camera.transform.position = my_camera.transform.position + new Vector3(0,2 + cam_up,0);
			// The cockpit view overrides the chase position and rotation.
			if (camera_view == 1){
				my_camera.transform.position = transform.position + new Vector3(0, 2, 0);
				my_camera.transform.rotation = transform.rotation;
			}
		} else { // после взрыва камера поднимается и следит за объектом end_s.
			// After the explosion the camera rises 0.1 per step and turns toward end_s.
			float q = my_camera.transform.position.y + 0.1f;
			Vector3 q2 = my_camera.transform.position;
			q2.y = q;
			my_camera.transform.position = q2;
			rot = Quaternion.LookRotation(end_s.transform.position - my_camera.transform.position);
			my_camera.transform.rotation = Quaternion.Lerp(my_camera.transform.rotation, rot, 0.05f);
		}
	}		

	/// <summary>
	/// all_trigger holds the triggers seen by OnTriggerStay during the last physics step, which
	/// runs after FixedUpdate. It is cleared here every step.
	/// </summary>
	public virtual void points_verefy(){
		// Point 0 is never checked by its own collider. While current_point is 0, the finish
		// trigger stands for it and completes the lap. current_point starts at 0, so the first
		// finish contact also fires lap_completed_event.
		if (current_point != 0){
			for (i = 0; i < 10; i++){ // проверяем, задели ли мы коллайдер текущей контрольной точки.
				if (all_trigger[i] == control_collider[current_point]){
					close_to_point = 1;
				}
			}
		} else {
			if (coll_with_finish == 1){
				close_to_point = 1;
				lap_completed_event();
			}
		}

		trigger_count = 0;
		for (i = 0; i < 10; i++) all_trigger[i] = null;
		coll_with_finish = 0;

		// save_point becomes the point just passed, so a respawn returns there.
		if (close_to_point == 1){ // если точка пройдена - сохраняемся на ней и переходим к следующей.
			close_to_point = 0;
			passed_point += 1;
			save_point = array_points[current_point];
			save_point_rot = rot_points[current_point];
			current_point += 1; // следим за следующей точкой.
			if (current_point == points_count) current_point = 0; // после последней точки - снова с начала.
		}
	}

	public virtual void OnTriggerStay(Collider other){
		if (other.name == "tr_test") print(Random.value);
		if (other.name == "finish") coll_with_finish = 1;
		// Each trigger is added once per step. Only 10 slots exist, so more than 10 distinct
		// triggers in one step would run past the array.
		in_array = 0;
		for (i = 0; i < 10; i++) if (all_trigger[i] == other) in_array = 1;
		if (in_array == 0){
			all_trigger[trigger_count] = other;
			trigger_count++;
		}
	}

	public virtual void shot_system(){ // стрельба.

		// Only the entries used on the last step are cleared before recounting.
		for (i = 0; i < forward_count; i++) enemy_in_close[i] = null;
		closed_enemy = null;
		forward_count = 0;
		on_screen_count = 0;
		enemy_dist = 100000;

		

		for(i = 0; i < total_enemy; i++){ // проверки на наличие машин перед машиной.
			// The ray is cast from each enemy toward the player, 100 long. The enemy counts only
			// when the first hit is the player_car rigidbody, so a wall between them blocks it.
			ray_to_enemy[i] = my_ray(enemy_s[i].transform.position, transform.position - enemy_s[i].transform.position, 100);
			if (ray_to_enemy[i].rigidbody != null){
				if (ray_to_enemy[i].rigidbody.name == "player_car"){
					enemy_in_close[forward_count] = enemy_s[i];
					forward_count++;
				}
			}
		}

		for (i = 0; i < forward_count; i++){ // проверка на то, что все эти машины попадают в наше поле зрения.
			Vector3 screenPoint;
			screenPoint = my_camera.GetComponent<Camera>().WorldToViewportPoint(enemy_in_close[i].transform.position);

			// Viewport x and y within 0..1 and z > 0 mean the enemy is on screen and in front of
			// the camera. y is flipped for GUI coordinates, whose origin is top left: viewport
			// (0.5, 0.25) on 1920×1080 gives (960, 810).
			if (screenPoint.x > 0 && screenPoint.x < 1 && screenPoint.y > 0 && screenPoint.y < 1 && screenPoint.z > 0){
					enemy_on_screen[on_screen_count] = enemy_in_close[i];
					enemy_on_screen[on_screen_count].my_2d_pos.x = screenPoint.x * Screen.width;
					enemy_on_screen[on_screen_count].my_2d_pos.y = Screen.height - screenPoint.y * Screen.height;
					on_screen_count++;
			}
		}

		for (i = 0; i < on_screen_count; i++){
			curr_dist = Vector3.Distance(transform.position, enemy_on_screen[i].transform.position);

			if (curr_dist < enemy_dist){
				enemy_dist = curr_dist;
				closed_enemy = enemy_on_screen[i];
			}
		}

		if (closed_enemy != null){ // вращение прицела и поворот дула на ближайшую машину противника
			// The aim spins 4 degrees per step while a target exists.
			aim_rot += 4;
			cannon_rot = Quaternion.LookRotation(closed_enemy.transform.position - cannon.transform.position);
			cannon.transform.rotation = Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.1f);
			// The pitch is dropped, so the cannon only yaws and rolls.
			cannon.transform.rotation = Quaternion.Euler(0, cannon.transform.rotation.eulerAngles.y, cannon.transform.rotation.eulerAngles.z);
		} else {
			cannon.transform.localRotation = Quaternion.Lerp(cannon.transform.localRotation, Quaternion.Euler(0, 0, 0), 0.04f);
		}

		// Update sets start_shot to 1 and spends a shot. start_shot is raised before the checks,
		// so the first round fires at 2. Each car fires on its own steps and sets start_shot back
		// to 0 at the end of its burst; car 0 fires at 2, 7 and 13 and ends at 20.
		if (start_shot > 0){ // выстрел.
			start_shot++;
			// If the target is lost mid-burst, start_shot returns to 0 and the spent shot is not
			// given back. bullets, bullets_flash and sound_weapon are indexed by car_mesh_number,
			// so each needs an entry for that number.
			if (closed_enemy != null){
				if (car_mesh_number == 0){
					if (start_shot == 2){
						Instantiate(bullets_flash[0], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_bullet = Instantiate(bullets[0], bullet_point.transform.position + bullet_point.transform.right * 0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[0], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 7){
						my_bullet = Instantiate(bullets[0], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[0], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 13){
						my_bullet = Instantiate(bullets[0], bullet_point.transform.position + bullet_point.transform.right * -0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[0], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 20) start_shot = 0;
				}
				if (car_mesh_number == 1){
					if (start_shot == 2){
						Instantiate(bullets_flash[1], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_bullet = Instantiate(bullets[1], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[1], transform.position, transform.rotation);
							my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 5) start_shot = 0;
				}
				if (car_mesh_number == 2){
					if (start_shot == 2){
						my_bullet = Instantiate(bullets[2], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						Instantiate(bullets_flash[2], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.1f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[2], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 30) start_shot = 0;
				}
				if (car_mesh_number == 3){
					if (start_shot == 2){
						my_bullet = Instantiate(bullets[3], bullet_point.transform.position + bullet_point.transform.right * 0.3f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						Instantiate(bullets_flash[3], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[3], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 20){
						my_bullet = Instantiate(bullets[3], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						Instantiate(bullets_flash[3], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[3], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 40){
						my_bullet = Instantiate(bullets[3], bullet_point.transform.position - bullet_point.transform.right * 0.3f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						Instantiate(bullets_flash[3], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[3], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 50) start_shot = 0;
				}
				if (car_mesh_number == 4){
					if (start_shot == 2){
						my_bullet = Instantiate(bullets[4], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						Instantiate(bullets_flash[4], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[4], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 25) start_shot = 0;
				}
				if (car_mesh_number == 5){
					if (start_shot == 2 || start_shot == 20 || start_shot == 40 || start_shot == 60){
						my_bullet = Instantiate(bullets[5], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						Instantiate(bullets_flash[5], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[5], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 80) start_shot = 0;
				}
				if (car_mesh_number == 6){
					if (start_shot == 2){
						Instantiate(bullets_flash[6], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_bullet = Instantiate(bullets[6], bullet_point.transform.position + bullet_point.transform.right * 0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[6], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 8){
						my_bullet = Instantiate(bullets[6], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[6], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 13){
						my_bullet = Instantiate(bullets[6], bullet_point.transform.position + bullet_point.transform.right * -0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[6], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 20) start_shot = 0;
				}
				if (car_mesh_number == 7){
					if (start_shot == 2){
						my_bullet = Instantiate(bullets[7], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						Instantiate(bullets_flash[7], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[7], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 25) start_shot = 0;
				}
				if (car_mesh_number == 8){
					if (start_shot == 2){
						Instantiate(bullets_flash[8], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_bullet = Instantiate(bullets[8], bullet_point.transform.position + bullet_point.transform.right * 0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[8], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 7){
						my_bullet = Instantiate(bullets[8], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[8], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 13){
						my_bullet = Instantiate(bullets[8], bullet_point.transform.position + bullet_point.transform.right * -0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[8], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 20) start_shot = 0;
				}
				if (car_mesh_number == 9){
					if (start_shot == 2){
						Instantiate(bullets_flash[9], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_bullet = Instantiate(bullets[9], bullet_point.transform.position + bullet_point.transform.right * 0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[9], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 8){
						my_bullet = Instantiate(bullets[9], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[9], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 13){
						my_bullet = Instantiate(bullets[9], bullet_point.transform.position + bullet_point.transform.right * -0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[9], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 20) start_shot = 0;
				}
				if (car_mesh_number == 10){
					if (start_shot == 2){
						Instantiate(bullets_flash[10], bullet_point.transform.position,cannon.transform.rotation)
					.transform.parent = bullet_point.transform;
						my_bullet = Instantiate(bullets[10], bullet_point.transform.position + bullet_point.transform.right * 0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[10], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 8){
						my_bullet = Instantiate(bullets[10], bullet_point.transform.position,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[10], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 13){
						my_bullet = Instantiate(bullets[10], bullet_point.transform.position + bullet_point.transform.right * -0.25f,cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[10], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						my_sound_weapon.GetComponent<AudioSource>().volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 20) start_shot = 0;
				}
			} else start_shot = 0;
		}

		// shock_time counts 150 steps down. The texture offset moves by a random -0.3..0.3 each
		// step. The car turns shock_time/400 degrees per step, 149/400 at first and down to 0,
		// about 28 degrees in all, in the direction chosen by bullet5_shock.
		if (shock_time > 0){ // эффект электрошока: мерцание текстуры и подёргивание машины.
			shock_time -= 1;
			mesh_for_b5_rend.material.mainTextureOffset = mesh_for_b5_rend.material.mainTextureOffset - new Vector2(0.3f, 0.3f);
			mesh_for_b5_rend.material.mainTextureOffset = mesh_for_b5_rend.material.mainTextureOffset + new Vector2(Random.value * 0.6f, Random.value * 0.6f);
			// shock_time is a float but drops by whole 1s from 150, so it reaches exactly 0.
			if (shock_time == 0) mesh_for_b5_rend.enabled = false;
			if (shock_turn == 1) transform.Rotate(0,shock_time/400,0);
			else transform.Rotate(0,-shock_time/400,0);
		}
	}

	public virtual void Update () {

			// A shot starts only with ammo left, a target in view, the race not finished, no
			// tag_options object present and no burst running.
			if (allow_weapon == 1){
				if (shot != 0){
					if (closed_enemy != null){
						if (Input.GetKeyDown("space") || Input.GetKeyDown("joystick 1 button 2") || android_attack == 1){
							if (finish == 0){
								if (GameObject.FindGameObjectsWithTag("tag_options").Length == 0){
									if (start_shot == 0){
										shot -= 1;
										start_shot += 1;
									}
								}
							}
						}
					}
				}
			}	

		 if (Input.GetKeyDown(KeyCode.C)){
			if (GameObject.FindGameObjectsWithTag("tag_options").Length == 0){
				// The toggle reads the stored pref, not camera_view, and writes both.
				if (PlayerPrefs.GetInt("camera_view") == 0){
					PlayerPrefs.SetInt("camera_view", 1);
					camera_view = 1;
				} else {
					camera_view = 0;
					PlayerPrefs.SetInt("camera_view", 0);
				}
			}
		}
	}
	
	public virtual void OnGUI(){ // вывод прицела на экран и его вращение.

		if (allow_weapon == 1){
			if (was_finish == 0){
				if (shot > 0){
					if (closed_enemy != null){
						// The rotation applies to all GUI drawn after it, so GUI.matrix is reset
						// right after the texture.
						GUIUtility.RotateAroundPivot(aim_rot, new Vector2(closed_enemy.my_2d_pos.x,closed_enemy.my_2d_pos.y));
						GUI.DrawTexture(new Rect(closed_enemy.my_2d_pos.x - aim_width/2, closed_enemy.my_2d_pos.y - aim_height/2, aim_width, aim_height), aim_image);
						GUI.matrix = Matrix4x4.identity;
					}
				}
			}
		}
	}
	
	public virtual void hp_down(float hp_down_value){ // какое повреждение и на сколько ед. нанести.
		// Damage is divided by armor: 0.3 with armor 2 costs 0.15 hp.
		hp_down_value /= armor;
		hp -= hp_down_value;
	}

	public virtual void bullet5_shock(){ // попадание электрошокера.
		my_sound_shocker_ef = Instantiate(sound_shocker_ef, transform.position, Quaternion.identity);
		my_sound_shocker_ef.transform.parent = transform;
		my_sound_shocker_ef.GetComponent<AudioSource>().volume = sound_value;
		Destroy(my_sound_shocker_ef, 6);
		// This gives 150 steps of shock in shot_system; shock_turn picks the spin direction at
		// random.
		shock_time = 150;
		mesh_for_b5_rend.enabled = true;
		if (Random.value > 0.5f) shock_turn = 1;
		else shock_turn = 2;
	}

	public virtual void skidmark_control(){ // модуль контроля за созданием скидмарок, в зависимости от поверхности, на которой стоят колёса.

		if (speed > 0.3f){
			if (Input.GetKey("a") || Input.GetKey("d") || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || screen_turn_x > 0.001f || screen_turn_x < -0.001f || android_left == 1 || android_right == 1){ // если поворачиваем
				if (wheel1_ray.collider != null && wheel2_ray.collider != null){ // лучи с каждого из передних колёс упираются в поверхность - если да, то переходим к...
					if (wheel1_ray.collider.name == "road" && wheel2_ray.collider.name == "road"){ // ...проверке skid_create, чтобы не создавать шлейфы на каждом кадре.
						// skid_create keeps one pair of trails per skid. The trails are parented
						// to the skid points so they follow the wheels.
						if (skid_create == 0){
							skid_create = 1;
							my_skid_trail = Instantiate(skid_trail, my_skidmarks_point1.transform.position, Quaternion.Euler(0,0,0));
							my_skid_trail.transform.parent = my_skidmarks_point1.transform;
							my_skid_trail2 = Instantiate(skid_trail, my_skidmarks_point2.transform.position, Quaternion.Euler(0,0,0));
							my_skid_trail2.transform.parent = my_skidmarks_point2.transform;
						}
					}
				}
			} else {
				if (skid_create == 1){
					skid_create = 0;
					// Unparenting leaves the trail where it was instead of letting it follow the
					// car.
					if (my_skid_trail != null) my_skid_trail.transform.parent = null;
					if (my_skid_trail2 != null) my_skid_trail2.transform.parent = null;
				}
			}
		} else {
			if (skid_create == 1){
				skid_create = 0;
				if (my_skid_trail != null) my_skid_trail.transform.parent = null;
				if (my_skid_trail2 != null) my_skid_trail2.transform.parent = null;
			}
		}

		// Any front wheel ray off the road also ends the skid, even while still turning.
		allow_skid = 0;

		if (wheel1_ray.collider != null && wheel2_ray.collider != null){
			if (wheel1_ray.collider.name == "road" && wheel2_ray.collider.name == "road") allow_skid = 1;
		}

		if (allow_skid == 0){
			if (skid_create == 1){
				skid_create = 0;
				if (my_skid_trail != null) my_skid_trail.transform.parent = null;
				if (my_skid_trail2 != null) my_skid_trail2.transform.parent = null;
			}
		}
	}

	public virtual void nitro_control(){ // контроль за нажатием кнопки 'нитро', тест на уровень 'нитро', на включение. 
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey("joystick 1 button 1") || android_nitro == 1){
			if (finish == 0){
				if (car_reset_time < 50){
					if (nitro_count > 0){
						// A new charge starts only when the last one has run out, so holding the
						// button uses charges back to back, 300 steps each. Nitro is blocked while
						// car_reset_time is 50 or more.
						if (nitro_time == 0){
							nitro_count--;
							nitro_time = nitro_max_time;
							my_sound_nitro_obj = Instantiate(sound_nitro, transform.position, Quaternion.Euler(0,0,0));
							my_sound_nitro = (AudioSource)my_sound_nitro_obj.GetComponent(typeof(AudioSource));
							my_sound_nitro.transform.parent = transform;
							my_sound_nitro.volume = sound_value;
							Destroy(my_sound_nitro_obj, 5);
						}
					}
				}
			}
		}
		if (nitro_time > 0){ // каждое нажатие кнопки 'нитро' разгоняет машинку до 120% максимальной скорости, а ускорение - до 200%
			nitro_time--;
			// After Start, acceleration and max_speed are written only here, every step, from
			// their bases. Nitro doubles acceleration and lifts top speed by 20%, so a base of 0.9
			// becomes 1.08.
			acceleration = max_acceleration * 2;
			max_speed = base_max_speed * 1.2f;
			if (my_nitro_emit != null) my_nitro_emit.emit = true;
			if (my_nitro_emit2 != null) my_nitro_emit2.emit = true;
		} else {
			acceleration = max_acceleration;
			max_speed = base_max_speed;
			if (my_nitro_emit != null) my_nitro_emit.emit = false;
			if (my_nitro_emit2 != null) my_nitro_emit2.emit = false;
		}
		// Blur turns on once when speed passes the normal top speed during nitro; otherwise
		// blur_off is sent every step.
		if (speed > base_max_speed && nitro_time > 0){
			if (one_nitro_ef == 0){ // включаем блюр один раз.
				one_nitro_ef = 1;
				if (allow_blur == 1) GameObject.Find("real_camera").SendMessage("blur_on");
			}
		} else {
			one_nitro_ef = 0;

			GameObject.Find("real_camera").SendMessage("blur_off");
		}
	}

	public virtual void hp_control(){
		// destroy_time limits this to one explosion until a respawn clears it.
		if (hp <= 0 && destroy_time == 0){ // если hp упали до нуля и машина ещё не взорвалась ранее - взрываем.
			was_exp = 1;
			my_sound_car_exp = Instantiate(sound_car_exp, transform.position, transform.rotation);
			my_sound_car_exp.GetComponent<AudioSource>().volume = sound_value;
			Destroy(my_sound_car_exp, 3);
			Instantiate(big_exp, transform.position, transform.rotation);
			end_s = Instantiate(end, transform.position, transform.rotation).GetComponent("player_car_end_s") as player_car_end_s;
			end_s.car_mesh_number = car_mesh_number;
			// The car is dropped to y -1000. Being below 0 adds to car_reset_time each step, which
			// leads car_reset_function to respawn it with hp 1 and destroy_time 0.
			float q = -1000;
			Vector3 q2 = transform.position;
			q2.y = q;
			transform.position = q2;
			destroy_time = 1;
			// Counts deaths across sessions in PlayerPrefs.
			PlayerPrefs.SetInt("gc_death", PlayerPrefs.GetInt("gc_death") + 1);
		}
	}

	/// <summary>
	/// Same blink and respawn as car_reset_function, but it neither counts car_reset_time nor sets
	/// allowTimer.
	/// </summary>
	public virtual void startRefresh(){
		visible_rel++;

		if (visible_rel == 10) {
			for (i = 0; i < my_renderer.Length; i++){
				if (my_renderer[i].name != "mesh_for_b5") ((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = false;
			}
		}
		if (visible_rel == 20){
			for (i = 0; i < my_renderer.Length; i++){
				if (my_renderer[i].name != "mesh_for_b5") ((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = true;
			}
			visible_rel = 0;
		}

		if (car_reset_time > 200){
			near_dist = 1000;

			if (save_point == Vector3.zero) { // если мы не успели сохраниться - возвращаемся в начало, к первой точке
				transform.position = array_points[0];
				transform.rotation = rot_points[0];
			} else{ // иначе - к последней сохранённой точке
				transform.position = save_point;
				transform.rotation = save_point_rot;
			}

			for (i = 0; i < my_renderer.Length; i++){
				((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = true;
				if (my_renderer[i].name == "mesh_for_b5") ((Renderer)my_renderer[i].GetComponent(typeof(Renderer))).enabled = false;
			}
			car_reset_time = 0;

			destroy_time = 0;
			hp = 1;
			speed = 0;
		}
	}

	public virtual void damage_ef(){ // визуализация hp машинки эффектами повреждений
		// Raises damage_rel up to 10; OnCollisionStay needs it above 3.
		if (damage_rel < 10) damage_rel++;
		if (hp < 0.4f){
			damage_ef1_rend.emit = true;
		}
		if (hp < 0.25f){
			damage_ef2_rend.emit = true;
		}
		if (hp < 0.1f){
			damage_ef3_rend.emit = true;
		}
		// Effects switch on below 0.4, 0.25 and 0.1 hp but switch off only at 0.5 or more, so in
		// between they keep their state.
		if (hp >= 0.5f){ // если hp больше 50%, то эффекты выкл.
			damage_ef1_rend.emit = false;
			damage_ef2_rend.emit = false;
			damage_ef3_rend.emit = false;
		}
	}

	/* старты */

	public virtual void start_race_now(){
		start_race = 1;
		GameObject.Find("sound_engine").SendMessage("play_engine_start");
		// A good start needs the throttle held at the go with first_speed below its cap. The car
		// then starts at first_speed and gets one bonus, or two with allow_speed_ef if first_speed
		// is over 70% of base_max_speed: with a base of 0.9, from 0.63 up to just under 0.9.
		// Holding at the cap counts as a bad start.
		if ((Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Mouse Y") < -0.001f || android_acceleration == 1) && finish == 0){
				if (first_speed != base_max_speed){
					speed = first_speed;
					if (language == "eng") gui_s.SendMessage("set_fast_text", "GOOD START!");
					else gui_s.SendMessage("set_fast_text", "ХОРОШИЙ СТАРТ!");
					add_bonus();
					if (speed > base_max_speed * 0.7f){
						allow_speed_ef = 1;
						add_bonus();
					}
				} else {
					if (language == "eng") gui_s.SendMessage("set_fast_text", "BAD START!");
					else gui_s.SendMessage("set_fast_text", "ПЛОХОЙ СТАРТ!");
				}
		} else {
					if (language == "eng") gui_s.SendMessage("set_fast_text", "BAD START!");
					else gui_s.SendMessage("set_fast_text", "ПЛОХОЙ СТАРТ!");
		}
	}

	public virtual void first_speed_mode(){ // разгон на старте
		if (Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Mouse Y") < -0.001f || android_acceleration == 1){
            if (finish == 0){
                // Revving adds 0.01 per step and releasing loses 0.005. The value stays within 0
                // to base_max_speed, so with a base of 0.9 it caps after 90 held steps.
                first_speed += 0.01f;
				my_wheel_smoke1_emit.emit = true;
				my_wheel_smoke2_emit.emit = true;
				tire_smoke1_rend.emit = true;
				tire_smoke2_rend.emit = true;
				my_controller_s.SendMessage("cam_quake", new Vector3(0.03f, 0.001f, 3));

				// Only the rear wheels spin while revving.
				wheels[2].transform.Rotate(first_speed*10,0,0);
				wheels[3].transform.Rotate(first_speed*10,0,0);

				if (light_alpha < 1) light_alpha += 0.05f;
			} else {
				first_speed -= 0.005f;
				my_wheel_smoke1_emit.emit = false;
				my_wheel_smoke2_emit.emit = false;
				tire_smoke1_rend.emit = false;
				tire_smoke2_rend.emit = false;
				if (light_alpha > 0) light_alpha -= 0.05f;
			}
		} else {
				first_speed -= 0.005f;
				my_wheel_smoke1_emit.emit = false;
				my_wheel_smoke2_emit.emit = false;
				tire_smoke1_rend.emit = false;
				tire_smoke2_rend.emit = false;
				if (light_alpha > 0) light_alpha -= 0.05f;
		}

		if (first_speed < 0) first_speed = 0;
		if (first_speed > base_max_speed) first_speed = base_max_speed;
	}

	public virtual void finish_now() {
		finish = 1;		
	}

	public virtual void add_bonus() {
		// Each bonus adds 200.
		bonus += bonus_value;
	}

	public virtual void lap_completed_event() { // событие завершения круга: бочки, бонус лидера, пополнение выстрелов и нитро.
		// Barrels are replaced and the leader bonus is given only when curr_lap is not 0.
		if (gui_s.curr_lap != 0){
			Destroy(GameObject.FindGameObjectWithTag("tag_barrel_set"));
			create_barrels = 1;
		}
		GameObject.Find("gui").SendMessage("add_lap");
		// The leader check compares gui_s.places[0] with driver_name as set in Start.
		if (gui_s.places[0] == driver_name && gui_s.curr_lap != 0){
			if (gui_s.curr_lap <= gui_s.max_lap){
				if  (language == "eng") gui_s.SendMessage("set_fast_text", "LEADER BONUS!");
				else gui_s.SendMessage("set_fast_text", "ЛИДЕР БОНУС!");
			}
			add_bonus();
		}
		if (my_controller_s.need_laps != 1){
			if (gui_s.curr_lap == gui_s.max_lap){
				if (language == "eng") gui_s.SendMessage("set_fast_text", "LAST LAP!");
				else gui_s.SendMessage("set_fast_text", "ПОСЛЕДНИЙ КРУГ!");
			}
		}

		// Shots and nitro are refilled to lvl_weapon or lvl_nitro, capped at 5, and only when 5 or
		// fewer are left. lvl_weapon 8 with 2 shots left gives 5; 7 shots left are kept.
		if (shot <= 5){
			if (lvl_weapon >= 5) shot = 5;
			else shot = lvl_weapon;
		}

		if (nitro_count <= 5){
			if (lvl_nitro >= 5) nitro_count = 5;
			else nitro_count = lvl_nitro;
		}
		

		// Re-arms every ramp for the next lap.
		for (i = 0; i < all_tramplines.Length; i++) all_tramplines[i].SendMessage("set_allow_jump");
	}

	public virtual void refresh_volume(){
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
	}

	public virtual void down_speed_collider(){ // лучи вперёд из углов машины.
		corner_ray1 = my_ray(transform.position - transform.right * 1.5f + transform.up * 2, transform.forward, 7);
		corner_ray2 = my_ray(transform.position + transform.right * 1.5f + transform.up * 2, transform.forward, 7);
	}

	public virtual void set_blur(int value){ // разрешение визуальных эффектов (blur)
		if (value == 1) allow_blur = 1;
		else allow_blur = 0;
	}

	public virtual void set_quality(){ // настройка качества графики
		curr_res = PlayerPrefs.GetFloat("resolution");
		// The stored value is multiplied by 4 and rounded up to pick a level, so 0.6 gives 3.
		// Levels 1 to 3 first call set_max and then turn parts off.
		curr_res = Mathf.Ceil(curr_res * 4);
		if (curr_res == 4) set_max();
		if (curr_res == 3){
			set_max();
			// Level 3 hides the first half of all_decor except objects named gates. Level 2 also
			// turns off blur and the camera effect. Level 1 hides all decor except gates, and
			// level 0 hides all of it.
			for (i = 0; i < decor_count/2; i++){
				if (all_decor[i].name != "gates"){
					all_decor[i].SetActive(false);
				}
			}
		}
		if (curr_res == 2){
			set_max();
			for (i = 0; i < decor_count/2; i++){
				if (all_decor[i].name != "gates"){
					all_decor[i].SetActive(false);
				}
			}
			GameObject.Find("player_car").SendMessage("set_blur", 0);
			GameObject.Find("real_camera").SendMessage("set_active", 0);
		}
		if (curr_res == 1){
			set_max();
			for (i = 0; i < decor_count; i++){
				if (all_decor[i].name != "gates"){
					all_decor[i].SetActive(false);
				}
			}
			GameObject.Find("player_car").SendMessage("set_blur", 0);
			GameObject.Find("real_camera").SendMessage("set_active", 0);
		}

		if (curr_res == 0){
			for (i = 0; i < decor_count; i++) all_decor[i].SetActive(false);	
			GameObject.Find("player_car").SendMessage("set_blur", 0);
			GameObject.Find("real_camera").SendMessage("set_active", 0);
		}
	}

 	public virtual void set_max(){ // всё
		for (i = 0; i < decor_count; i++) all_decor[i].SetActive(true);
		GameObject.Find("player_car").SendMessage("set_blur", 1);
		GameObject.Find("real_camera").SendMessage("set_active", 1);
	}

	public virtual void refresh_control() { // android only :D
		// The stored float is truncated, so 0.9 gives control_type 0.
		control_type = (int)PlayerPrefs.GetFloat("screen_mode");
	}
}
