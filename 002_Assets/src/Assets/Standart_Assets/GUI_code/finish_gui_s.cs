/*
 * Runs the end-of-race results screen. Once set_prize, set_bonus, set_time and set_place have
 * filled in the results, FixedUpdate advances a tick counter (rel). That counter drives every
 * step: three strips slide in, the money amounts count up, the finish banner and medal drop in,
 * and a continue prompt blinks. OnGUI only draws the positions, scales and alphas that FixedUpdate
 * computes. A tap or click after tick 300 makes Update write the results to PlayerPrefs and set
 * end, which switches FixedUpdate to sliding everything up, fading to black and loading the next
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class finish_gui_s : MonoBehaviour
{
	
	//Шрифт
	public GUIStyle font;
	//Тень шрифта
	public GUIStyle font_shadow;
	
	//Шрифт 2
	public GUIStyle font2;
	//Тень шрифта 2
	public GUIStyle font2_shadow;
	
	//Верхняя линия
	public Texture2D upper_line;
	//Нижняя линия
	public Texture2D base_line;
	//Блестящая линия
	public Texture2D eff_line;
	
	//На сколько смещены базовые линии по горизонтали
	private float base1_x;
	//На сколько смещены базовые линии по вертикали
	private float base1_y;
	//Ширина базовой линии
	private float base1_width;
	//Высота базовой линии
	private float base1_height;
	//На сколько смещены верхние линии по горизонтали
	private float upper1_x;
	//На сколько смещены верхние линии по вертикали
	private float upper1_y;
	//Ширина верхней линии
	private float upper1_width;
	//Высота верхней линии
	private float upper1_height;
	
	
	
	
	//На сколько смещены базовые линии по горизонтали
	private float base2_x;
	//На сколько смещены базовые линии по вертикали
	private float base2_y;
	//Ширина базовой линии
	private float base2_width;
	//Высота базовой линии
	private float base2_height;
	//На сколько смещены верхние линии по горизонтали
	private float upper2_x;
	//На сколько смещены верхние линии по вертикали
	private float upper2_y;
	//Ширина верхней линии
	private float upper2_width;
	//Высота верхней линии
	private float upper2_height;
	
	
	
	
	
	//На сколько смещены базовые линии по горизонтали
	private float base3_x;
	//На сколько смещены базовые линии по вертикали
	private float base3_y;
	//Ширина базовой линии
	private float base3_width;
	//Высота базовой линии
	private float base3_height;
	//На сколько смещены верхние линии по горизонтали
	private float upper3_x;
	//На сколько смещены верхние линии по вертикали
	private float upper3_y;
	//Ширина верхней линии
	private float upper3_width;
	//Высота верхней линии
	private float upper3_height;
	
	
	private float one_pix;
	//Переменная для таймера
	private int rel;
	//Размер шрифта
	private float font_size;
	//Размер основы таблички
	private float base_size;
	
	
	
	
	//Флаг финиша
	public Texture2D finish_flag;
	//Надпись finish анг.
	public Texture2D finish_text;
	//Надпись finish рус.
	public Texture2D finish_text_rus;
	
	
	//Координаты флага финиша
	private float finish_flag_x;
	private float finish_flag_y;
	private float finish_flag_width;
	private float finish_flag_height;
	//Координата надписи finish
	private float finish_text_x;
	private float finish_text_y;
	private float finish_text_width;
	private float finish_text_height;
	//Прозрачность
	private float finish_alpha;
	//Рамер надписи
	private float finish_text_scale = 2;
	
	
	
	
	//Переменная для таймера
	private int step;
	
	//Скрипт машинки
	private player_car_s car_s;
	//Скрипт контроллера
	private controller_s my_controller_s;
	//Массив с медалями
	public Texture2D[] medals;

    //Массив с числами
    public Texture2D[] numbers;

    //Координаты медали
    private float medal_x;
	private float medal_y;
	private float medal_width;
	private float medal_height;
	//Рамер медали
	private float medal_scale = 2;
	
	
	//Цена результатов
	private float prize_count;
	private float bonus_count;
	
	/// <summary>
	/// Targets set through set_prize and set_bonus; prize_count and bonus_count climb toward them
	/// for display, while Update credits these full targets.
	/// </summary>
	private float need_prize_count;
	private float need_bonus_count;
	
	
	//Результат
	private string time;
	
	
	//Место
	private float curr_place;
	//Соответстветсвующая медаль
	private float curr_medal;
	
	
	//Переменная для мигания
	private int alpha_rel;
	//Надпись конта
	private float cont_alpha;
	//Координаты надписи
	private float cont_x;
	private float cont_y;
	private float cont_width;
	private float cont_height;
	
	
	//Состояние уничтожения
	private int end;
	//Переменная для уничтожения
	private int end_rel;
	
	
	//Затемнение
	public Texture2D black;
	//Alpha для затемнения
	private float black_alpha;
	
	
	//Номер сцены
	private int scene_number;
	//Послдений время
	private float previous_time_float;
	//Новое время
	private float current_time_float;
	
	//Звук медали
	public GameObject sound_medal;
	//Текущее значение звука
	private float sound_value;
	//Этот звук
	private GameObject my_sound;

    /// <summary>
    /// Played once at tick 151 when the strips start moving and once at tick 171 when the label
    /// tabs start moving.
    /// </summary>
    public GameObject sound_finish_gui;
	

	//Звук денег
	public GameObject sound_money;
	//Это звук денег
	private GameObject my_sound_money;
	//переменная для звука денег
	private int sound_rel;
	
	
	//Переменная для запоминания событий
	private float event_open;
	
	//Текущее количество денег
	private float money;
	
	
    //Игровой счет
    private float score;
	
	/// <summary>
	/// Loop counter shared by both loops in convert_to_money.
	/// </summary>
	private int i;
	
	public GameObject y8_logo;
	public GameObject button_id_logo;
	public GameObject new_games;
	
	
	/// <summary>
	/// Caches the language, controller and player car, and places every strip and tab a full width
	/// left of the screen so FixedUpdate can slide them in. The y positions and sizes set here are
	/// replaced on every tick by FixedUpdate; only the x values carry over.
	/// </summary>
	void Start()
	{
		language = PlayerPrefs.GetString("language");
		
		my_controller_s = GameObject.Find("controller").GetComponent("controller_s")as controller_s;
		car_s = GameObject.Find("player_car").GetComponent("player_car_s")as player_car_s;
		
		one_pix = Screen.height*0.02f;
		
		base1_y = Screen.height*0.2f;
		base1_width = Screen.height*0.8f;
		base1_height = base1_width/4.5f;
		upper1_width = base1_width/2;
		upper1_height = base1_height/2;
		upper1_x = base1_width-upper1_width;
		upper1_y = base1_y-upper1_height;
		
		// These negative x values are the slide's starting points: each strip and tab starts
		// exactly its own width off the left edge.
		upper1_x = -upper1_width;
		base1_x = -base1_width;
		
		base2_y = Screen.height*0.4f;
		base2_width = Screen.height*0.8f;
		base2_height = base2_width/4.5f;
		upper2_width = base2_width/2;
		upper2_height = base2_height/2;
		upper2_x = base2_width-upper2_width;
		upper2_y = base2_y-upper2_height;
		upper2_x = -upper2_width;
		base2_x = -base2_width;
		
		base3_y = Screen.height*0.6f;
		base3_width = Screen.height*0.8f;
		base3_height = base3_width/4.5f;
		upper3_width = base3_width/2;
		upper3_height = base3_height/2;
		upper3_x = -upper3_width;
		
		upper3_y = base3_y-upper3_height;
		upper3_x = -upper3_width;
		base3_x = -base3_width;
		
		
		scene_number = (int)get_scene_number();
		
		
		// Scales the stored setting down by 100 for AudioSource.volume; for example, a stored 80
		// becomes 0.8.
		sound_value = PlayerPrefs.GetFloat("sound_value")/100;
		
		
		// Lowers the music, deactivates the CanvasControll object and removes the spawned pause
		// button while the results are shown.
		GameObject.Find("music_controller").SendMessage("sound_down");
	    GameObject.Find("CanvasControll").SetActive(false);
        Destroy(GameObject.Find("pause_button(Clone)"));
	}
	
	
	
	/// <summary>
	/// step skips the very first fixed tick, and OnGUI uses the same step &gt; 1 gate, so nothing
	/// is drawn before this method has laid everything out once.
	/// </summary>
	void FixedUpdate()
	{
		step++;
		if(step>1)
		{
			if(end==0)
			{
			
			
				
				// Sizes are rebuilt from Screen.height on every tick. Each strip is 0.6 of the
				// height wide and 1/4.5 of that tall, and its tab is half of each, sitting
				// directly above it. At 1080 px that gives a 648×144 strip and a 324×72 tab.
				base_size = Screen.height*0.6f;
				one_pix = Screen.height*0.02f;
				
				base1_y = Screen.height*0.1f;
				base1_width = base_size;
				base1_height = base1_width/4.5f;
				upper1_width = base1_width/2;
				upper1_height = base1_height/2;
				upper1_y = base1_y-upper1_height;
				
				base2_y = Screen.height*0.35f;
				base2_width = base_size;
				base2_height = base2_width/4.5f;
				upper2_width = base2_width/2;
				upper2_height = base2_height/2;
				upper2_y = base2_y-upper2_height;
				
				base3_y = Screen.height*0.6f;
				base3_width = base_size;
				base3_height = base3_width/4.5f;
				upper3_width = base3_width/2;
				upper3_height = base3_height/2;
				upper3_y = base3_y-upper3_height;
				
				rel++;
				
				// From tick 151 each strip moves a twentieth of its remaining distance toward x =
				// 0 per tick. From -648 that gives -615.6, then -584.8, and so on, coming within a
				// pixel after about 126 ticks.
				if(rel >150)
				{
					// rel equals 151 on one tick only, so this sound plays once; its object is
					// destroyed after 3 seconds.
					if(rel ==151)
					{
						my_sound=Instantiate(sound_finish_gui, Vector3.zero, Quaternion.identity);
						((AudioSource)my_sound.GetComponent (typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound, 3);
					}
					
					base1_x-=base1_x/20;
					base2_x-=base2_x/20;
					base3_x-=base3_x/20;
				}
				
				
				
				if(rel >170)
				{
					if(rel ==171)
					{
						my_sound=Instantiate(sound_finish_gui, Vector3.zero, Quaternion.identity);
						((AudioSource)my_sound.GetComponent (typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound, 3);
					}
					
					
					// From tick 171 the tabs ease toward base_width - upper_width, which
					// right-aligns them over the right half of their strips. Row 2 reads row 1's
					// widths, which equal its own because every row uses base_size.
					upper1_x-=(upper1_x-(base1_width-upper1_width))/20;
					upper2_x-=(upper2_x-(base1_width-upper1_width))/20;
					upper3_x-=(upper3_x-(base3_width-upper3_width))/20;
					
				}
				
				if(rel >200)
				{
					// From tick 201 the coin sound plays every sixth tick for as long as either
					// shown amount is still below its target.
					if(prize_count<need_prize_count || bonus_count<need_bonus_count)
					{
						sound_rel++;
						if(sound_rel==6)
						{
							sound_rel=0;
							my_sound_money =Instantiate(sound_money, Vector3.zero, Quaternion.identity);
							((AudioSource)my_sound_money.GetComponent (typeof(AudioSource))).volume = sound_value;
							Destroy(my_sound_money, 1);
						}
					}
					
					// Counts up by 20 per tick and clamps to the target; a prize of 150 shows 20,
					// 40 … 140, then 150.
					if(prize_count<need_prize_count)
					{
						prize_count+=20;
						if(prize_count>need_prize_count)prize_count = need_prize_count;
					}
					
					if(bonus_count<need_bonus_count)
					{
						bonus_count+=20;
						if(bonus_count>need_bonus_count)bonus_count = need_bonus_count;
					}
				}
				
				
				
				// Text scale for ScaleAroundPivot, 0.00065 of the screen height; at 1080 px that
				// is about 0.702.
				font_size = Screen.height*0.00065f;
				
				
				
				// The flag sits in the top-right corner at 0.8 screen height wide and 0.8 of that
				// tall, and the finish text is placed inside it.
				finish_flag_width = Screen.height*0.8f;
				finish_flag_height = finish_flag_width*0.8f;
				finish_flag_x = Screen.width-finish_flag_width;
				finish_flag_y = 0;
				finish_text_width = finish_flag_width*0.7f;
				finish_text_height = finish_flag_width/6;
				finish_text_x =  finish_flag_x+finish_flag_width*0.25f;
				finish_text_y =  finish_flag_y+finish_flag_height*0.22f;
				
				// Fades the flag in by closing a thirtieth of the gap to 0.9 on each tick.
				if(finish_alpha<0.9f)finish_alpha+=(0.9f-finish_alpha)/30;
				// From tick 51 the finish text shrinks from double size by 0.1 per tick. On the
				// tick it first reaches 1 or below, it sends cam_quake to the controller and plays
				// the medal sound. Since the scale no longer exceeds 1 afterwards, this happens
				// once.
				if(rel>50)
				{
					if(finish_text_scale>1)
					{
						finish_text_scale-=0.1f;
						if(finish_text_scale<=1)
						{
							my_controller_s.SendMessage("cam_quake",new Vector3(0.3f, 0.01f, 20f));
							my_sound=Instantiate(sound_medal, Vector3.zero, Quaternion.identity);
							((AudioSource)my_sound.GetComponent (typeof(AudioSource))).volume = sound_value;
							Destroy(my_sound, 3);
						}
					}
				}
				
				
				
				
				
				
				
				
				// The medal repeats the banner's shrink, shake and sound from tick 101, placed in
				// the lower right area of the flag.
				if(rel>100)
				{
					medal_width = Screen.height*0.22f;
					medal_height = medal_width*1.3f;
					medal_x = finish_flag_x+finish_flag_width*0.66f;
					medal_y = finish_flag_y+finish_flag_height*0.5f;
					
					if(medal_scale>1)
					{
						medal_scale-=0.1f;
						if(medal_scale<=1)
						{
							my_controller_s.SendMessage("cam_quake",new Vector3(0.3f, 0.01f, 20f));
							my_sound=Instantiate(sound_medal, Vector3.zero, Quaternion.identity);
							((AudioSource)my_sound.GetComponent (typeof(AudioSource))).volume = sound_value;
							Destroy(my_sound, 3);
						}
					}
				}
				
				
				
				
				
				
				
				// From tick 301 the prompt blinks on a 60-tick cycle. Alpha rises 0.03 per tick on
				// ticks 1–29 (to about 0.87), falls 0.03 per tick from tick 30, and is reset to 0
				// at tick 60.
				if(rel>300)
				{
					cont_x =0;
					cont_y =Screen.height-Screen.height*0.09f;
					cont_width = Screen.width;
					cont_height = Screen.height*0.1f;
					alpha_rel++;
					
					if(alpha_rel<30)cont_alpha+=0.03f;else cont_alpha-=0.03f;
					
					if(alpha_rel==60)
					{
						alpha_rel = 0;
						cont_alpha = 0;
					}
					
				}
					
			}else
			{
				
				
				
				// The exit is staggered by end_rel: tabs move up 10 px per tick at once, strips
				// from tick 21, and flag, text and medal from tick 41.
				end_rel++;
				
				
				if(end_rel>0)
				{
					upper1_y-=10;
					upper2_y-=10;
					upper3_y-=10;
				}
				
				if(end_rel>20)
				{
					base1_y-=10;
					base2_y-=10;
					base3_y-=10;
				}
				
				if(end_rel>40)
				{
					finish_flag_y-=10;
					finish_text_y-=10;
					medal_y-=10;
				}
				
				
				if(end_rel>50)
				{
					// The black overlay gains 0.01 per tick from tick 51, so it passes 1 about a
					// hundred ticks later. Then a win on scene 24 loads scene_final; a win
					// elsewhere loads scene_rateme while open_rate is 0; every other case loads
					// scene_missions.
					black_alpha+=0.01f;
					if(black_alpha>1)
					{
						if(scene_number==24)
						{
							if(curr_place==0)
							{
								Application.LoadLevel("scene_final");
							}else
							{
								Application.LoadLevel("scene_missions");
							}
						}else 
						{
							if(curr_place==0)
							{
								if(PlayerPrefs.GetInt("open_rate")==0)
								{
									Application.LoadLevel("scene_rateme");
								}else
								{
									Application.LoadLevel("scene_missions");
								}
							}else
							{
								Application.LoadLevel("scene_missions");
							}
						}
					}
				}
				
				
			}
		}
	}
	
	
	
	void Update()
	{
		// Only acts once the prompt is showing (rel > 300), and only once, because end becomes 1
		// before anything else happens.
		if(Input.GetKeyDown("space") || Input.GetMouseButtonDown(0))
		{
			if(rel>300 && end==0)
			{
				end = 1;
			
		
		
		
				Debug.Log("time = "+time);
			
                // The time string with its colons removed is read as a number. "05:03:01" becomes
                // 50301, giving ceil((90000 - 50301) / 10) = 3970. Results that give a negative
                // value score 0.
                score = Mathf.Ceil((90000-string_to_float(time))/10);
                if (score < 0) score = 0;
			
			
				// The first result for this scene is stored as is. Later results replace it only
				// when their numeric time is lower, and the score is stored alongside that time.
				if(PlayerPrefs.GetString("time_for_event"+scene_number.ToString(), "NOTHING") =="NOTHING")
				{
					PlayerPrefs.SetString("time_for_event"+scene_number.ToString(),time);
                    PlayerPrefs.SetString("score_for_event" + scene_number.ToString(), score.ToString());
                }else
				{
					previous_time_float = string_to_float(PlayerPrefs.GetString("time_for_event"+scene_number));
					current_time_float = string_to_float(time);
					
					if(current_time_float<previous_time_float)
					{
						PlayerPrefs.SetString("time_for_event"+scene_number.ToString(),time);
						PlayerPrefs.SetString("score_for_event"+scene_number.ToString(),score.ToString());
					}
				}
				
				
				// A first place advances event_open by one, but only when it points at this scene,
				// so replaying an earlier scene unlocks nothing.
				if(curr_place==0)
				{
					event_open = PlayerPrefs.GetInt("event_open");
					if(event_open==scene_number)
					{
						event_open+=1;
						PlayerPrefs.SetInt("event_open", (int)event_open);
					}
					
					
					PlayerPrefs.SetInt("gc_win", PlayerPrefs.GetInt("gc_win")+1);
					
					if(scene_number==5 && PlayerPrefs.GetInt("show_message_rating")==0)
					{
						PlayerPrefs.SetInt("show_message_rating", 1);
					}
					
					
				}else
				{
					PlayerPrefs.SetInt("gc_lose", PlayerPrefs.GetInt("gc_lose")+1);
				}
			
			
			
				// Credits need_prize_count and need_bonus_count, not the animated counts, so
				// tapping before the count-up finishes still pays the full amount.
				PlayerPrefs.SetInt("gc_money", (int)(PlayerPrefs.GetInt("gc_money")+need_prize_count));
				PlayerPrefs.SetInt("gc_money", (int)(PlayerPrefs.GetInt("gc_money")+need_bonus_count));
				
				//Текущее количество денег
				money = PlayerPrefs.GetInt("money");
				
				
				money += need_prize_count;
				money += need_bonus_count;
				
			
				PlayerPrefs.SetInt("money", (int)money);



                // Keeps the highest score seen in PresentHighScore and always records this run's
                // score as LastScore.
                int tmp = PlayerPrefs.GetInt("PresentHighScore");
                if (tmp < (int)score) 
                {
                    Debug.Log("InCase");
                    PlayerPrefs.SetInt("PresentHighScore", (int)score);
                }

                PlayerPrefs.SetFloat("LastScore", score);



            }
		}
	}
	
	
	/// <summary>
	/// Set in Start from PlayerPrefs; "eng" selects the English texts, and any other value selects
	/// the Russian ones.
	/// </summary>
	string language;
	
	
	
	/// <summary>
	/// GUI.depth -2000 puts this GUI in front of GUI layers with a higher depth. ScaleAroundPivot
	/// multiplies into GUI.matrix, so each scaled block is followed by a reset to identity to keep
	/// scales from compounding. Labels are drawn twice, first as a shadow offset by 3 px, then in
	/// the main style.
	/// </summary>
	void OnGUI()
	{
		GUI.depth = -2000;
		if(step>1)
		{
			GUI.DrawTexture(new Rect(0+base1_x, 0+base1_y, base1_width, base1_height), base_line);
			GUI.DrawTexture(new Rect(0+upper1_x, 0+upper1_y, upper1_width, upper1_height), upper_line);
			// Scales the label around the tab's centre, so the text shrinks in place rather than
			// toward the screen's top-left corner.
			GUIUtility.ScaleAroundPivot( new Vector2(font_size, font_size), new Vector2(upper1_x+upper1_width/2, upper1_y+upper1_height/2));
			if(language=="eng")
			{
				GUI.Label(new Rect(0+upper1_x+3, 0+upper1_y+3, upper1_width, upper1_height), "PRIZE", font_shadow);
				GUI.Label(new Rect(0+upper1_x, 0+upper1_y, upper1_width, upper1_height), "PRIZE", font);
			}else
			{
				GUI.Label(new Rect(0+upper1_x+3, 0+upper1_y+3, upper1_width, upper1_height), "ПРИЗ", font_shadow);
				GUI.Label(new Rect(0+upper1_x, 0+upper1_y, upper1_width, upper1_height), "ПРИЗ", font);
			}
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot( new Vector2(font_size, font_size), new Vector2(base1_x+base1_width/2, base1_y+base1_height/2));
			GUI.Label(new Rect(0+base1_x+3, 0+base1_y+3, base1_width, base1_height), convert_to_money((int)prize_count), font2_shadow);
			GUI.Label(new Rect(0+base1_x, 0+base1_y, base1_width, base1_height), convert_to_money((int)prize_count), font2);
			GUI.matrix = Matrix4x4.identity;
			
			
			GUI.DrawTexture(new Rect(0+base2_x, 0+base2_y, base2_width, base2_height), base_line);
			GUI.DrawTexture(new Rect(0+upper2_x, 0+upper2_y, upper2_width, upper2_height), upper_line);
			GUIUtility.ScaleAroundPivot( new Vector2(font_size, font_size), new Vector2(upper2_x+upper2_width/2, upper2_y+upper2_height/2));
			if(language=="eng")
			{
				GUI.Label(new Rect(0+upper2_x+3, 0+upper2_y+3, upper2_width, upper2_height), "BONUS", font_shadow);
				GUI.Label(new Rect(0+upper2_x, 0+upper2_y, upper2_width, upper2_height), "BONUS", font);
			}else
			{
				GUI.Label(new Rect(0+upper2_x+3, 0+upper2_y+3, upper2_width, upper2_height), "БОНУС", font_shadow);
				GUI.Label(new Rect(0+upper2_x, 0+upper2_y, upper2_width, upper2_height), "БОНУС", font);
			}
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot( new Vector2(font_size, font_size), new Vector2(base2_x+base2_width/2, base2_y+base2_height/2));
			GUI.Label(new Rect(0+base2_x+3, 0+base2_y+3, base2_width, base2_height), convert_to_money((int)bonus_count), font2_shadow);
			GUI.Label(new Rect(0+base2_x, 0+base2_y, base2_width, base2_height), convert_to_money((int)bonus_count), font2);
			GUI.matrix = Matrix4x4.identity;
			
			
			
			
			
			
			
			GUI.DrawTexture(new Rect(0+base3_x, 0+base3_y, base3_width, base3_height), base_line);
			GUI.DrawTexture(new Rect(0+upper3_x, 0+upper3_y, upper3_width, upper3_height), upper_line);
			GUIUtility.ScaleAroundPivot( new Vector2(font_size, font_size), new Vector2(upper3_x+upper3_width/2, upper3_y+upper3_height/2));
			if(language=="eng")
			{
				GUI.Label(new Rect(0+upper3_x+3, 0+upper3_y+3, upper3_width, upper3_height), "TIME", font_shadow);
				GUI.Label(new Rect(0+upper3_x, 0+upper3_y, upper3_width, upper3_height), "TIME", font);
			}else
			{
				GUI.Label(new Rect(0+upper3_x+3, 0+upper3_y+3, upper3_width, upper3_height), "ВРЕМЯ", font_shadow);
				GUI.Label(new Rect(0+upper3_x, 0+upper3_y, upper3_width, upper3_height), "ВРЕМЯ", font);
			}
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot( new Vector2(font_size, font_size), new Vector2(base3_x+base3_width/2, base3_y+base3_height/2));
			GUI.Label(new Rect(0+base3_x+3, 0+base3_y+3, base3_width, base3_height), time, font2_shadow);
			GUI.Label(new Rect(0+base3_x, 0+base3_y, base3_width, base3_height), time, font2);
			GUI.matrix = Matrix4x4.identity;
			
			
			
			
			// Only the flag uses the fading alpha; everything drawn after it uses 0.9 until the
			// prompt sets its own alpha.
			GUI.color = new Color(1, 1, 1, finish_alpha);
			GUI.DrawTexture(new Rect(finish_flag_x, finish_flag_y, finish_flag_width, finish_flag_height), finish_flag);
			
			GUI.color = new Color(1, 1, 1, 0.9f);
			if(rel > 50)
			{
				GUIUtility.ScaleAroundPivot( new Vector2(finish_text_scale, finish_text_scale), new Vector2(finish_text_x+finish_text_width/2, finish_text_y+finish_text_height/2));
				if(language=="eng")
				{
					GUI.DrawTexture(new Rect(finish_text_x, finish_text_y, finish_text_width, finish_text_height), finish_text);
				}else
				{
					GUI.DrawTexture(new Rect(finish_text_x, finish_text_y, finish_text_width, finish_text_height), finish_text_rus);
				}
			}
			
			
			
			
			
			
			if(rel > 100)
			{
				GUI.matrix = Matrix4x4.identity;
				GUIUtility.ScaleAroundPivot( new Vector2(medal_scale, medal_scale), new Vector2(medal_x+medal_width/2, medal_y+medal_height/2));
				// Places 1–3 give medal indexes 0–2. For place 4 and beyond, a numbers texture
				// indexed by the zero-based place is drawn 1.4 times larger at a slightly shifted
				// x.
				if(curr_medal <3)GUI.DrawTexture(new Rect(medal_x, medal_y, medal_width, medal_height), medals[(int)curr_medal]);
				if(curr_place != 0 && curr_place != 1 && curr_place != 2) GUI.DrawTexture(new Rect(medal_x*0.965f, medal_y, medal_width*1.4f, medal_height*1.4f), numbers[(int)curr_place]);
                



            }
			
			
			// cont_alpha stays 0 until tick 301, so the prompt is laid out but invisible before
			// then.
			GUI.color = new Color(1, 1, 1, cont_alpha);
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot( new Vector2(font_size, font_size), new Vector2(cont_x+cont_width/2, cont_y+cont_height/2));
			if(language=="eng")
			{
				GUI.Label(new Rect(0+cont_x+5, 0+cont_y+5, cont_width, cont_height), "<-Tap To Continue->", font_shadow);
				GUI.Label(new Rect(0+cont_x, 0+cont_y, cont_width, cont_height), "<-Tap To Continue->", font);
			}else
			{
				GUI.Label(new Rect(0+cont_x+5, 0+cont_y+5, cont_width, cont_height), "<-Нажмите, чтобы продолжить->", font_shadow);
				GUI.Label(new Rect(0+cont_x, 0+cont_y, cont_width, cont_height), "<-Нажмите, чтобы продолжить->", font);
			}
			
			
			
			
			if(end_rel >50)
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.color = new Color(1, 1, 1, black_alpha);
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), black);
			}
			
			// Restores full opacity and the identity matrix so later OnGUI code is not drawn faded
			// or scaled.
			GUI.color = new Color(1, 1, 1, 1);
			
			GUI.matrix = Matrix4x4.identity;
		}
	}
	
	
	
	
	
	public void set_prize(float value)
	{
		need_prize_count= value;
	}
	
	
	public void set_bonus(float value)
	{
		need_bonus_count= value;
	}
	
	
	public void set_time(Vector3 value)
	{
		time = time_to_string(value);
	}
	
	
	/// <summary>
	/// Takes the one-based finishing place and stores it zero-based, so a first place becomes 0. It
	/// looks up the car and scene number again itself instead of relying on the values Start set. A
	/// first place on scene 24 sets game_completed, and a first place with five or more kills sets
	/// destruction_master.
	/// </summary>
	public void set_place(float value)
	{
		Debug.Log("FINISH PLACE = "+value);
		curr_place = value-1;
		curr_medal = value-1;
		
		
		
		car_s = GameObject.Find("player_car").GetComponent("player_car_s")as player_car_s;

        scene_number = (int)get_scene_number();




        if (curr_place==0)
		{
            if(scene_number == 24) PlayerPrefs.SetInt("game_completed", 1);

            if (car_s.enemys_kills >= 5) PlayerPrefs.SetInt("destruction_master", 1);
        }
	}
	
	
	
	
	/// <summary>
	/// Joins the x, y and z components with colons in that order, left-padding each one-character
	/// value with a zero, so (5, 3, 12) becomes "05:03:12". A component with a fraction, such as
	/// 3.5, keeps its own text unpadded.
	/// </summary>
	public string time_to_string(Vector3 value)
	{
		string res = null;
		string milliseconds = null;
		string seconds = null;
		string minutes = null;
		
		milliseconds = value.x.ToString();
		
		if(milliseconds.Length<2)
		{
			milliseconds = "0"+milliseconds;
		}
		
		if(milliseconds.Length==0)
		{
			milliseconds = "00";
		}
		
		

		seconds = value.y.ToString();
		
		if(seconds.Length<2)
		{
			seconds = "0"+seconds;
		}
		
		if(seconds.Length==0)
		{
			seconds = "00";
		}
		
		minutes = value.z.ToString();
		
		if(minutes.Length<2)
		{
			minutes = "0"+minutes;
		}
		
		if(minutes.Length==0)
		{
			minutes = "00";
		}
		
		
		res = milliseconds+":"+seconds+":"+minutes;
		
		return res;
	}
	
	
	
	/// <summary>
	/// Removes every colon and parses the remaining characters with float.Parse, so "05:03:12"
	/// becomes 50312. An empty input leaves res null, which float.Parse rejects with an exception.
	/// </summary>
	public float string_to_float(string value) 
	{
		int i = 0;
		string res = null;
		for(i=0; i<value.Length; i++)
		{
			if(value.Substring(i, 1)!=":")
			{
				res+=value.Substring(i, 1);
			}
		}
		
		return float.Parse(res);
	}
	
	
	/// <summary>
	/// For a 6-character level name it parses the character at index 5; for 7 characters it parses
	/// the two at indexes 5 and 6. Names of any other length are passed to float.Parse whole.
	/// </summary>
	public float get_scene_number()    
	{
		string tmp_string = null;
		
		tmp_string = Application.loadedLevelName;
		
		if(tmp_string.Length==6)
		{
			tmp_string = tmp_string.Substring(5, 1);
		}
		
		if(tmp_string.Length==7)
		{
			tmp_string = tmp_string.Substring(5, 2);
		}
		
		return float.Parse(tmp_string);
	}
	
	
	
	/// <summary>
	/// Copies the digits from the end, adding a comma after every third one unless it is the last
	/// digit. The result is then reversed and prefixed with "$". For example, 1234567 reverses to
	/// "765,432,1", which gives "$1,234,567", and 123456 gives "$123,456" with no leading comma.
	/// </summary>
	public string convert_to_money(int value)
	{
		string curr_value = value.ToString();
		string curr_value_rev = string.Empty;
		string curr_value_money = string.Empty;
		int lenght_to_sep = 0;
		
		
		for(i=0; i<curr_value.Length; i++)
		{
			curr_value_rev+=(curr_value.Substring(curr_value.Length-1-i, 1));
			
			lenght_to_sep+=1;
			if(lenght_to_sep==3)
			{
				lenght_to_sep=0;
				if(curr_value.Length>3 && curr_value.Length-1!=i)
				{
					curr_value_rev+=(",");
				}
			}
		}


		for(i=0; i<curr_value_rev.Length; i++)
		{
				
			curr_value_money+=(curr_value_rev.Substring(curr_value_rev.Length-1-i, 1));
		}

		curr_value_money = "$"+curr_value_money;
		
		return curr_value_money;
	}
	
}
