/*
 * Runs the event list screen of the main menu. Six line objects show a scrolling window into the
 * event list, and a panel on the right of the screen shows the story text and race facts of the
 * selected event. Start restores the scroll position and unlock progress from PlayerPrefs and
 * fills the text arrays. FixedUpdate then sends the window's indices to the six lines, shows or
 * hides the scroll arrows, marks the selected line and sizes the panel, and OnGUI draws the panel
 * from that cached geometry. scroll_up, scroll_down and set_upper_line move and save the window,
 * change restarts the fade-in and rebuilds the text in the saved language, and set_zoom enlarges
 * the panel for a short time.
 */
using System;
using System.Linq;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;


/// <summary>
/// Public fields are set in the Inspector or by other objects. The private fields hold layout and
/// fade state that FixedUpdate recomputes and OnGUI reads.
/// </summary>
[Serializable]
public class event_line_controller_s : MonoBehaviour
{
    /// <summary>
    /// Texture stretched over the detail panel, tinted light grey and faded by alpha in OnGUI.
    /// </summary>
    public Texture2D black_texture;
    /// <summary>
    /// Styles for the story text at the top, the heading column and the value column of the panel,
    /// in that order.
    /// </summary>
    public GUIStyle font;
    public GUIStyle font2;
    public GUIStyle font3;

    /// <summary>
    /// Panel rectangle in screen pixels. FixedUpdate recomputes it each fixed step while no message
    /// is open, and OnGUI reads it. All four values stay 0 until the first such step.
    /// </summary>
    private float black_x;

    private float black_y;

    private float black_width;

    private float black_height;

    /// <summary>
    /// Loop counter kept as a field and shared by the loops in Start and FixedUpdate, so none of
    /// those loop bodies may call code that also loops over it.
    /// </summary>
    private int i = 0;

    /// <summary>
    /// Number of events in the list. scroll_down stops when the six-line window reaches this count,
    /// and FixedUpdate hides the down arrow when the window ends exactly on it.
    /// </summary>
    public int total_lines;

    /// <summary>
    /// Index of the event shown in the first of the six lines. It is saved to the upper_line
    /// PlayerPrefs key on every scroll, so the position survives reloading the menu.
    /// </summary>
    public int upper_line;

    /// <summary>
    /// The line objects, top to bottom. Start reads an event_line_s from each of the first six, so
    /// at least six entries are needed.
    /// </summary>
    public GameObject[] all_lines;

    /// <summary>
    /// Index of the event whose details are drawn. Start sets it to -1, which means no event is
    /// selected, and OnGUI draws nothing while it stays -1.
    /// </summary>
    public int selected_line;

    /// <summary>
    /// Cached event_line_s components of all_lines, so FixedUpdate can set their selected flags
    /// without looking them up each step.
    /// </summary>
    private event_line_s[] all_lines_s = new event_line_s[6];

    /// <summary>
    /// Divisor for the GUI scale. Labels are scaled by Screen.height / font_size, so at 1080 pixels
    /// the normal 1400 gives about 0.77 and the zoomed 820 gives about 1.32.
    /// </summary>
    private float font_size;

    /// <summary>
    /// Story text per event, indexed like selected_line. The array is not allocated here, and
    /// set_text and set_text_eng write indices 0 to 24, so it must already hold at least 25
    /// entries.
    /// </summary>
    public string[] event_text;

    /// <summary>
    /// Value column per event: condition, prize, laps, rivals, weapon rule, best time and score,
    /// one per row to match the heading label. It has the same 25-entry requirement as event_text.
    /// </summary>
    public string[] event_info;

    /// <summary>
    /// Highest event index the player may open, read from PlayerPrefs. OnGUI shows details for any
    /// selected_line up to and including it, and the blocked notice above it. With a value of 3,
    /// events 0 to 3 are open and event 4 is blocked.
    /// </summary>
    private int event_open;

    /// <summary>
    /// Opacity of the panel and its text. FixedUpdate raises it from 0 to 1 over ten fixed steps
    /// after change resets it.
    /// </summary>
    private float alpha = 0;

    /// <summary>
    /// Fixed steps counted since the last change call. The fade is driven from this count.
    /// </summary>
    private int alpha_rel = 0;

    /// <summary>
    /// Language code read once in Start. change tests it against rus to pick the text, and OnGUI
    /// tests it against eng to pick the headings.
    /// </summary>
    private string language;

    /// <summary>
    /// Countdown of fixed steps during which the panel uses the enlarged layout. set_zoom sets it
    /// to 10, and FixedUpdate lowers it by one each step.
    /// </summary>
    private int zoom = 0;
    /// <summary>
    /// Restores saved state and builds the English text once. A missing upper_line or event_open
    /// key reads as 0, so a first run starts at the top with only event 0 open. set_text_eng runs
    /// before selected_line is set to -1, so the time and score placed in event_info here use
    /// whatever selected_line held beforehand; change rebuilds them later.
    /// </summary>
    public virtual void Start()
    {
        upper_line = PlayerPrefs.GetInt("upper_line");
        for (i = 0; i < 6; i++)
        {
            // Each of the first six line objects must carry an event_line_s, because FixedUpdate
            // writes to these references without checking them.
            all_lines_s[i] = all_lines[i].GetComponent("event_line_s") as event_line_s;
        }
        // Normal-layout divisor, in place until FixedUpdate first sets it.
        font_size = 1400;
        set_text_eng();
        event_open = PlayerPrefs.GetInt("event_open");
        selected_line = -1;
        // Read only here, so a later change to the saved language reaches change and OnGUI only
        // after Start runs again.
        language = PlayerPrefs.GetString("language");
    }

    /// <summary>
    /// Each fixed step, while no object tagged tag_message exists, refreshes the six lines, the
    /// arrows, the selection marks and the panel geometry. The zoom countdown and the fade run
    /// every step either way, so they keep advancing while a message is shown.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
        {
            for (i = 0; i < 6; i++)
            {
                // Line i shows event upper_line + i, so with upper_line 4 the window covers events
                // 4 to 9.
                all_lines[i].SendMessage("set_line", upper_line + i);
            }
            // The up arrow is visible whenever the window is not at the top.
            if (upper_line == 0)
                GameObject.Find("arrow_up").SendMessage("set_visible", 0);
            else
                GameObject.Find("arrow_up").SendMessage("set_visible", 1);
            // The down arrow hides only on exact equality. With 25 events it hides at upper_line
            // 19, when the last line shows event 24.
            if (upper_line + 6 == total_lines)
                GameObject.Find("arrow_down").SendMessage("set_visible", 0);
            else
                GameObject.Find("arrow_down").SendMessage("set_visible", 1);
            // Every mark is cleared first, then each line whose curr_event equals selected_line is
            // marked. If the selected event is scrolled out of view, no line is marked.
            for (i = 0; i < 6; i++)
                all_lines_s[i].selected = 0;
            for (i = 0; i < 6; i++)
            {
                if (all_lines_s[i].curr_event == selected_line)
                    all_lines_s[i].selected = 1;
            }
            // Normal layout is a square with sides of 55% of the screen height, flush with the
            // right edge and centred vertically. At 1920 by 1080 the side is 594, x is 1920 - 594
            // = 1326, and y is 540 - 297 = 243.
            if (zoom == 0)
            {
                black_height = (Screen.height * 0.55f);
                black_width = black_height;
                black_x = (Screen.width - black_width);
                // Screen.height / 2 is integer division, so on an odd height the centre rounds
                // down by half a pixel.
                black_y = ((Screen.height / 2) - (black_height / 2));
                font_size = 1400;
            }
            else
            {
                // Zoomed layout uses 90% of the height: at 1080 pixels the side is 972, x is 948
                // and y is 54. font_size drops to 820, so the text grows with the larger panel.
                black_height = (Screen.height * 0.9f);
                black_width = black_height;
                black_x = (Screen.width - black_width);
                black_y = ((Screen.height / 2) - (black_height / 2));
                font_size = 820;
            }
        }
        // The decrement comes after the layout check, so the 10 from set_zoom gives ten zoomed
        // steps before the normal layout returns, unless set_zoom is called again.
        if (zoom > 0)
            zoom--;
        // For the first nine steps after change the fade adds 0.1 per step, reaching about 0.9.
        // From the tenth step it pins alpha to exactly 1, which also absorbs the float rounding of
        // the repeated additions.
        alpha_rel++;
        if (alpha_rel < 10)
        {
            if (!(alpha >= 1))
                alpha += 0.1f;
        }
        else
            alpha = 1;
    }

    /// <summary>
    /// Moves the window down one event only while its last slot is before total_lines, and sends
    /// the slidebar object the new value. upper_line is saved in any case, so at the bottom the
    /// call just saves the same value again.
    /// </summary>
    public virtual void scroll_down()
    {
        if (upper_line + 6 < total_lines)
        {
            upper_line++;
            GameObject.Find("slidebar").SendMessage("change_value", upper_line);
        }
        PlayerPrefs.SetInt("upper_line", upper_line);
    }

    /// <summary>
    /// Mirror of scroll_down: it stops at 0, sends the slidebar the new value only when the
    /// position moved, and always saves.
    /// </summary>
    public virtual void scroll_up()
    {
        if (upper_line > 0)
        {
            upper_line--;
            GameObject.Find("slidebar").SendMessage("change_value", upper_line);
        }
        PlayerPrefs.SetInt("upper_line", upper_line);
    }

    /// <summary>
    /// Sets the window position directly and saves it, with no range check and no message to the
    /// slidebar. The next FixedUpdate moves the lines and arrows to match.
    /// </summary>
    public virtual void set_upper_line(int value)
    {
        upper_line = value;
        PlayerPrefs.SetInt("upper_line", upper_line);
    }

    /// <summary>
    /// Draws the detail panel using the geometry and alpha cached by FixedUpdate, and draws nothing
    /// while selected_line is -1. An unlocked event gets three labels (story text, heading column
    /// and value column), each scaled around its own pivot. A locked event gets a single notice.
    /// </summary>
    public virtual void OnGUI()
    {
        // A negative depth draws this GUI above OnGUI scripts that have higher depth values.
        GUI.depth = -1000;
        if (selected_line > -1)
        {
            // The panel is tinted light grey and faded with alpha. The text that follows is drawn
            // white at the same alpha.
            GUI.color = new Color(0.85f, 0.85f, 0.85f, alpha);
            GUI.DrawTexture(new Rect(black_x, black_y, black_width, black_height), black_texture);
            GUI.color = new Color(1, 1, 1, alpha);
            // Any language other than eng takes the Russian branch below.
            if (language == "eng")
            {
                // The event counts as unlocked when selected_line does not exceed event_open.
                if (event_open >= selected_line)
                {
                    // The story text is scaled around the panel's top centre by Screen.height /
                    // font_size, so it keeps the same proportion to the screen at any resolution.
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2, black_y));
                    GUI.Label(new Rect(black_x, black_y, black_width, black_height), event_text[selected_line], font);
                    // ScaleAroundPivot multiplies into GUI.matrix, so the matrix is reset before
                    // the next scale. Without the reset the scales would compound.
                    GUI.matrix = Matrix4x4.identity;
                    // The heading column is scaled around the left edge of the panel's lower half.
                    // Its two leading blank lines match the two at the start of every event_info
                    // string, so headings and values share rows.
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x, black_y + black_height / 2));
                    GUI.Label(new Rect(black_x, black_y + black_height / 2, black_width, black_height), "\n\n  CONDITION:\n  PRIZE:  \n  TYPE:\n  RIVALS:\n  WEAPON:\n  BEST TIME:\n  SCORE:", font2);
                    GUI.matrix = Matrix4x4.identity;
                    // The value column starts at the panel's horizontal middle, right of the
                    // headings, and is scaled around the panel's centre.
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2, black_y + black_height / 2));
                    GUI.Label(new Rect(black_x + black_width / 2, black_y + black_height / 2, black_width, black_height), event_info[selected_line], font3);
                }
                else
                {
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2, black_y));
                    // The leading newlines push the notice down toward the middle of the panel.
                    GUI.Label(new Rect(black_x, black_y, black_width, black_height), "\n\n\n\n\n\nTHE EVENT IS BLOCKED\n", font);
                }
            }
            else
            {
                // Same three-label layout as the English branch, with Russian headings.
                if (event_open >= selected_line)
                {
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2, black_y));
                    GUI.Label(new Rect(black_x, black_y, black_width, black_height), event_text[selected_line], font);
                    GUI.matrix = Matrix4x4.identity;
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x, black_y + black_height / 2));
                    GUI.Label(new Rect(black_x, black_y + black_height / 2, black_width, black_height), "\n\n  УСЛОВИЯ:\n  ПРИЗ:  \n  КРУГИ:\n  СОПЕРНИКИ:\n  ОРУЖИЕ:\n  ЛУЧШЕЕ ВРЕМЯ:\n  ЛУЧШИЙ СЧЁТ:", font2);
                    GUI.matrix = Matrix4x4.identity;
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2, black_y + black_height / 2));
                    GUI.Label(new Rect(black_x + black_width / 2, black_y + black_height / 2, black_width, black_height), event_info[selected_line], font3);
                }
                else
                {
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2, black_y));
                    GUI.Label(new Rect(black_x, black_y, black_width, black_height), "\n\n\n\n\n\nСОБЫТИЕ ЗАКРЫТО\n", font);
                }
            }
        }
    }

    /// <summary>
    /// Fills both arrays with Russian text. Time and score are read for selected_line only and
    /// placed into all 25 value strings, so only event_info[selected_line] carries that event's own
    /// record. The arrays therefore have to be rebuilt whenever selected_line changes, which change
    /// does.
    /// </summary>
    public virtual void set_text()
    {
        string time_string = null;
        string score_string = null;
        // The key is score_for_event followed by the index, for example score_for_event7 for
        // selected_line 7. A missing key reads as an empty string.
        score_string = PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString()));
        // NOTHING is the stored marker for an event with no recorded race, and it is replaced by a
        // Russian notice before display. The time string below gets the same replacement.
        if (score_string == "NOTHING")
            score_string = "ЗАЕЗДА НЕ БЫЛО";
        time_string = PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()));
        if (time_string == "NOTHING")
            time_string = "ЗАЕЗДА НЕ БЫЛО";
        //Событие 1
        event_text[0] = "Событие 1 - Воспоминания.\n\nКогда-то давно я был на вершине\n гоночного бизнеса. Я имел супер\nтачку и самые крутые апгрейды.\n Огромная пушка на крыше,\nшмаляла ракетами словно танк.\nВражеские тачки разлетались\nкак куча мусора.\nЯ помню этот день, как будто это\nбыло вчера...";
        // Each value string is the event's fixed facts, then the time, then a newline and indent,
        // then the score, so the last two rows fall under the best-time and score headings.
        event_info[0] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  НЕТ\n  НЕТ  \n  3 КРУГА\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 2
        event_text[1] = "Событие 2 - Возвращение.\n\nСообщение от Джейсона:\nКакие люди! С возвращением, дружище!\nПосле той аварии тебя собирали\nпо частям! Но, похоже твои раны\nуже зажили? Решил опять показать всем\nнам Кузькину мать?!\nДавай, прикупи какой-нибудь драндулет\nи погоняем как в старые добрые времена.\nНу что? Ты готов?";
        event_info[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА F\n  600$  \n  2 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 3
        event_text[2] = "Событие 3 - Вызов от Томми.\n\nСообщение от Джейсона:\nПришло время показать тебя другим\nгонщикам. Ты помнишь Томми?\n Этот чудак слышал, что ты начал с нуля.\nПохоже, он решил поквитаться с тобой\n за старые обиды.\nДавай за руль!";
        event_info[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА F\n  600$  \n  1 КРУГ\n  2\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 4
        event_text[3] = "Событие 4 - Фрэнк приглашает.\n\nСообщение от Фрэнка:\nЭй, чувак. Хочешь настоящее состязание?\nЯ прикупил новую тачку, и собираюсь\nстать первым в этой гонке.\nТвоё корыто еще может ездить?\nПрисоединяйся! И будь готов проиграть!";
        event_info[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА F\n  1000$  \n  3 КРУГА\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 5
        event_text[4] = "Событие 5 - Горячее солнце.\n\nСообщение от Джейсона:\nУ тебя неплохо получается.\nЕсть идея устроить гонку на пляже.\nТолько сильнейшии гонщики.\nТы, я, Фрэнк и Томми\nБудет большой приз, погнали!";
        event_info[4] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА F\n  1500$  \n  2 КРУГА\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 6
        event_text[5] = "Событие 6 - Адская конструкция\n\nСообщение от Гравера:\nПривет! Я следил за тобой.\nПохоже ты способен на большее, чем\nэти неудчники. Мы собираемся\nустроить гонку на адской конструкции.\nЭта трасса построена прямо над лавой.\nТачки доставляют вертолётом.\nНо если твоя тачка - полный хлам,\nты нам нам не нужен.";
        // Index 5 is the first entry that requires a class D car.
        event_info[5] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  2000$  \n  3 КРУГА\n  2\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 7
        event_text[6] = "Событие 7 - Один против всех\n\nСообщение от Джейсона:\nПривет!\nПохоже, ты предал наш маленький клуб\nи связался с Гравером?\nРебята злы на тебя, говорят ты\nбудешь крясной тряпкой для каждого!\nУдачи в заезде!\n";
        event_info[6] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  2000$  \n  1 КРУГ\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 8
        event_text[7] = "Событие 8 - Тест гидравлики\n\nСообщение от Фредди:\nПривет, чувак! Знаешь что у меня есть?\nЭто новая гидравлика!\nЯ побеждаю всех благодаря ей!\nЯ знаю, твоё корыто просто\nрасходится по швам когда приземляется\nна колёса! Потому что твоя гидравлика\nдрянь! Без стрельбы я сделаю тебя!";
        event_info[7] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  2000$  \n  2 КРУГА\n  1\n  ЗАПРЕЩЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 9
        event_text[8] = "Событие 9 - Новая пушка Фрэнка\n\nСообщение от Фрэнка:\nДа, ты несколько раз победил.\nНо, я считаю, что тебе повезло.\nЯ установил новую лазерную пушку\nна свою тачку. Жалко мне тебя, приятель.\nОна просто разрывает на куски\nлюбую тачку!\nПодъезжай если не струсил!\nВ этой гонке будет жарко!";
        event_info[8] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  3000$  \n  3 КРУГА\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 10
        event_text[9] = "Событие 10 - Мистер Фего в ярости\n\nСообщение от Джейсона:\nМистер Фего собирался занять трассу\nна пляже, но мы его опередили\nЕго тачка это просто ад!\nПопробуем проехаться, но\nпохоже он попытается помешать!\n Будь осторожен когда будешь рядом\n с ним. Победа для него не главное.\nОн просто любит всё взрывать!";
        event_info[9] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  3000$  \n  3 КРУГА\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 11
        event_text[10] = "Событие 11 - Вызов от Самуэля\n\nСообщение от Самуэля:\nПомнишь меня?\n Никто не помнит старика Самуэля!\nГоды берут своё...Да и тачка хлам.\nНо я всё еще способен надрать зад\nюнцу типа тебя!\n Давай за руль!\nМоя пенсия на кону!";
        event_info[10] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  3500$  \n  4 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 12
        event_text[11] = "Событие 12 - Лазерный вечеринка\n\nСообщение от Гравера:\nКак дела, приятель?\nЕсть идея замутить гонку\nна троих. Все с лазерными\nпушками. Развалюх в гонку не берём!\nКупи тачку с лазером, если хочешь\nгонять с нами!";
        event_info[11] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  3500$  \n  5 КРУГОВ\n  2\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 13
        event_text[12] = "Событие 13 - Большая гонка\n\nСообщение от Фрэнка:\nКак я зол, приятель!\nВы все меня достали!\nНа этот раз я поквитаюсь со всеми!\nБольшая трасса, много машин,\nмного денег!\nВы познаете мой гнев! Погнали!";
        event_info[12] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  3500$  \n  3 КРУГА\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 14
        event_text[13] = "Событие 14 - Гарри не впечатлен\n\nСообщение от Гарри:\nВсем понятно, что твои победы\nэто просто везение!\nКак насчёт честного заезда 1 на 1?\nОдин круг, одна попытка,\nникакой стрельбы!\nДа ты уже струсил, я же вижу!";
        event_info[13] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  2500$  \n  1 КРУГ\n  1\n  ЗАПРЕЩЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 15
        event_text[14] = "Событие 15 - Тодд и Гарри\n\nСообщение от Гарри:\nПроклятие! Ты победил, потому что\nя отключил пушку! Давай еще раз!\nТодд будет с нами! На этот раз\nмы тебя уничтожим! На этой трассе\nмы хозяева!\nЩегол... Да кем ты себя возомнил!?";
        event_info[14] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  3500$  \n  3 КРУГА\n  2\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 16
        event_text[15] = "Событие 16 - Тодд хочет мести\n\nСообщение от Тодда:\nПоздравляю с победой.\nПо правде говоря, Гарри только\nмешался нам. Предлагаю заезд\nодин на один. На адской конструкции.\nТы узнаешь насколько мощна моя пушка\nкогда меня ничего не сдерживает!";
        event_info[15] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  3500$  \n  4 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 17
        event_text[16] = "Событие 17 - Серьёзные ребята\n\nСообщение от Джейсона:\nТы снова рулишь, приятель!\nТут получил приглашение на\nбольшую гонку. Куча машин, с крутыми\nапгрейдами. Не хватает еще одного!\nДавай, подъезжай, тут будут все\nсерьёзные ребята.";
        event_info[16] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  4000$  \n  4 КРУГА\n  5\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 18
        event_text[17] = "Событие 18 - Клуб Охотников\n\nСообщение от Хэнка:\nТебе удалось победить. Поздравляю.\nПохоже, ты достоин уважения.\nМы приглашаем ребят, которые\nсчитают себя непобедимыми,\nи уничтожаем их. Это будет просто охота.\nМы так развлекаемся.\nЕсли победишь - получишь хороший приз.";
        event_info[17] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  4500$  \n  2 КРУГА\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 19
        event_text[18] = "Событие 19 - Богач ЖоЖо\n\nСообщение от ЖоЖо:\nЭй, приятель. Да ты похоже\nсильно гордишься своими\nмаленькими победами? Вот что\nя скажу тебе! Одно колесо моей тачки,\nстоит дороже чем весь твой драндулет!\nПогнали 1 на 1! И ты поймешь,\nчто не ровня настоящим гонщикам!";
        event_info[18] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  4500$  \n  2 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 20
        event_text[19] = "Событие 20 - 6 кругов ада\n\nСообщение от Джейсона:\nВоу, приятель! Хочешь с нами?\nИдея просто огонь! Тесная трасса,\nкуча машин с большими пушками!\nНо тебе будет нужна хорошая тачка!\nМистер Фего спонсирует заезд!\nГоворят, он ищет новых людей\nв свой элитный клуб!";
        event_info[19] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  5000$  \n  6 КРУГОВ\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 21
        event_text[20] = "Событие 21 - Мистер Фего ждёт\n\nСообщение от Мистера Фего:\nВижу, ты обзавёлся нормальной\nтачкой? Похоже, ты созрел для\nсерьёзной гонки! Для начала я тебя\nпротестирую в заезде 1 на 1.\nЕсли хорошо себя покажешь,\nприглашу тебя в наш клуб\nэлитных гонщиков!";
        event_info[20] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  5000$  \n  4 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 22
        event_text[21] = "Событие 22 - Элита на пляже\n\nСообщение от Мистера Фего:\nНу, хорошо. Ты достоин уважения.\nМы прогнали нищебродов с пляжа,\nи собираемся устроить серьёзную\nгонку.\nЕсли победишь, будешь один из нас!";
        event_info[21] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  5000$  \n  3 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 23
        event_text[22] = "Событие 23 - Первый среди лучших\n\nСообщение от Мистера Фего:\nГонка среди лучших гонщиков.\nПобедитель получает звание\nлучшего гонщика нашего клуба!\nГотовь тачку!\nВ этой гонке я буду беспощаден!";
        event_info[22] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  6000$  \n  5 КРУГОВ\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 24
        event_text[23] = "Событие 24 - Таинственный гонщик\n\nСообщение от Мистера Фего:\nДружище! Тут объявился какой-то\nнеизвестный гонщик!\nОн уделал всех наших ребят!\nИ теперь требует гонку с лучшим!\nВся надежда на тебя, иначе\nмы будем опозорены! За руль!";
        event_info[23] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  6000$  \n  4 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
        //Событие 25
        event_text[24] = "Событие 25 - Великая Гонка\n\nСообщение от Мистера Фего:\nНастала пора защитить твой титул\nЛучшего гонщика! В этой большой\nгонке, победит самый безумный!\nЗаводи тачку, погнали!";
        event_info[24] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  6000$  \n  6 КРУГОВ\n  3\n  РАЗРЕШЕНО\n  ", time_string), "\n  "), score_string);
    }

    /// <summary>
    /// English counterpart of set_text, with the same indices and row layout. Time and score are
    /// read straight into each string without the NOTHING replacement, so the stored value is shown
    /// as is. As in set_text, every entry embeds selected_line's record, here with two PlayerPrefs
    /// reads per entry, 50 reads of the same two keys.
    /// </summary>
    public virtual void set_text_eng()
    {
        //Событие 1
        event_text[0] = "Event 1 - Memories.\n\nOnce upon a time I was on\ntop of the racing business.\nI had a supercar with the most badass\n upgrades. The huge cannon reduced\n my enemies to specks of dust.\nBut all at once, I lost everything...";
        // Same concatenation order as in set_text: fixed facts, time, a newline and indent, then
        // score.
        event_info[0] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  NO\n  NO  \n  3 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 2
        event_text[1] = "Event 2 - Retrieval.\n\nMessage from Jason:\nHello my friend!  Welcome back, buddy!\nI'm glad you decided to come back\nto racing. I have not seen you in\n way too long! I hope your\nwounds have healed.\n Let's buy a car and drive\njust like old times. So now what?\n Are you ready, or are you afraid?";
        event_info[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: F\n  $600  \n  2 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 3
        event_text[2] = "Event 3 - Challenge from Thomas.\n\nMessage from Jason:\nIt's time to meet some other drivers.\nDo you remember Thomas?\nThe old loon heard that you\nare back in the game,\n and it seems he wants to get\neven with you for old grievances.\nLet's drive! I'm with you!";
        event_info[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: F\n  $600  \n  1 LAPS\n  2\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 4
        event_text[3] = "Event 4 - Frank invites.\n\nMessage from Frank:\nHey man. You want real competition?\nI bought a new car, and I'm going\nstart in pole position.\nYou still got it in you?\nJoin us, and be ready to race!";
        event_info[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: F\n  $1,000  \n  3 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 5
        event_text[4] = "Event 5 - Burning sun.\n\nMessage from Jason:\nYou drove pretty well.\nThere is a plan to organize a race\non the beach. Only the best drivers\nwill be invited, so it will be\nyou, me, Frank and Thomas.\nWinner takes a big prize!";
        event_info[4] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: F\n  $1,500  \n  2 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 6
        event_text[5] = "Event 6 - Hell Construction.\n\nMessage from Graver:\nHello! I've been watching you.\nLooks like you're capable\nof whipping these losers.\nWe're going to have a race on\nthe hell construction site.\nThis path is built right above\nthe lava, and if you slip up your\ncar is trashed and we can’t help you!";
        event_info[5] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $2,000  \n  3 LAPS\n  2\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 7
        event_text[6] = "Event 7 - One against all.\n\nMessage from Jason:\nHi! The boys are angry at you.\nThey think you race dirty.\nThis time everyone will be against you.\nPut on your car’s great armor! Good luck!";
        event_info[6] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $2,000  \n  1 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 8
        event_text[7] = "Event 8 - Test of Absorber.\n\nMessage from Fred:\nHi dude! You know what I have?\nThis is a new suspension system!\nIt helps me win without any weapons!\nWill you try it? Put the gun away,\nno shooting in this race!";
        // This entry and index 13 are the only ones whose weapon row reads BANNED; every other
        // entry reads ALLOWED.
        event_info[7] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $2,000  \n  2 LAPS\n  1\n  BANNED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 9
        event_text[8] = "Event 9 - Frank's New Gun.\n\nMessage from Frank:\nYes, you won a few times.\nBut I believe that you are lucky.\nI installed a new laser cannon on my car.\nI feel sorry for you, buddy.\nI’m gonna turn up the heat and\nkick your asses if you have\nthe balls to even race me.";
        event_info[8] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $3,000  \n  3 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 10
        event_text[9] = "Event 10 - Mr. Fego is angry.\n\nMessage from Jason:\nMr. Fego is going to take a lane\non the beach, but we are ahead.\nHis car is like a bat out of hell\nthough! Let's focus on driving\nwhile he tries to stop us!\nBe careful when you’re close to him.\nWinning is not important to him.\nHe just likes to blow up everything!";
        event_info[9] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $3,000  \n  3 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 11
        event_text[10] = "Event 11 - Challenge from Samuel.\n\nMessage from Samuel:\nDo you remember me?\nNobody remembers the old man Samuel!\nMy car is not what it used to be...\nbut I'm still able to kick ass\nand take names of young men like you!\nLet's roll! My pension is at stake!";
        event_info[10] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $3,500  \n  4 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 12
        event_text[11] = "Event 12 - Laser party.\n\nMessage from Graver:\nHow you doing, buddy?\nThere is an idea to stir up a new\nrace with all cars packing laser guns.\nYou need a real good car. Join us!";
        event_info[11] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $3,500  \n  5 LAPS\n  2\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 13
        event_text[12] = "Event 13 - Big Race.\n\nMessage from Frank:\nMan, am I pissed! All of you got me!\nThis time, I will get even with everyone!\nOn a big track, with a lot of cars,\nfor a lot of money! Let's drive!";
        event_info[12] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $3,500  \n  3 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 14
        event_text[13] = "Event 14 - Gary was not impressed.\n\nMessage from Gary:\nIt's clear that your victory was\njust lucky! How about we race 1 on 1?\nOne lap, one try, no weapons.\nYou're gonna chicken out, I know it!";
        event_info[13] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $2,500  \n  1 LAPS\n  1\n  BANNED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 15
        event_text[14] = "Event 15 - Todd and Gary.\n\nMessage from Gary:\nYou won because I turned off the gun!\nCome on back! Todd will race with us\nthis time and we will destroy you!\nOn this road, we are the hosts!";
        event_info[14] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $3,500  \n  3 LAPS\n  2\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 16
        event_text[15] = "Event 16 - Todd seeks revenge.\n\nMessage from Todd:\nCongratulations on your victory.\nTo be honest, Gary only hindered us.\nI suggest a 1 on 1 race in\n the hell construction site.\nAnd you know how powerful my gun is\n when I have nothing holding me back!";
        event_info[15] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $3,500  \n  4 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 17
        event_text[16] = "Event 17 - Serious Guy’s\n\nMessage from Jason:\nYou rock once again, pal!\nWe were invited to another great\nrace, with a bunch of cars with steep\nupgrades. The more the merrier.\nLet's drive, these are all serious guys.";
        event_info[16] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $4,000  \n  4 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 18
        event_text[17] = "Event 18 - The hunter's club\n\nMessage from Hank:\nYou keep winning. Congratulations.\nIt seems that you are worthy\nof respect. We invited all unbeaten guys,\nand we need to show them who’s boss.\nIt will be like a hunt,\nand a huge prize awaits the winner.";
        event_info[17] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $4,500  \n  2 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 19
        event_text[18] = "Event 19 - Rich man JoJo.\n\nMessage from JoJo:\nHey, buddy. I can see you’re proud\nof your little victories.\nI’m telling you… One of my tires costs\nas much as your whole crappy car!\nLet’s go 1 on 1! You’ll be parking\nthat shitbox of yours for good!";
        event_info[18] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $4,500  \n  2 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 20
        event_text[19] = "Event 20 - 6 Laps of Hell.\n\nMessage from Jason:\nWhoa, buddy! Come along with us.\nThe next race involves fire,\na tight track, and many cars with\nbig guns! So you will need a good car.\nMr.Fego will be watching us!";
        // Indices 19 to 24 require class B cars, the last class used in the list.
        event_info[19] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $5,000  \n  6 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 21
        event_text[20] = "Event 21 - Mr.Fego is waiting for you.\n\nMessage from Mr.Fego:\nI see you have got a good car.\nIt looks like you're ready\nfor a serious race.\nFor starters I'll test you in 1 on 1 race.\nIf you show me some nice driving,\nI'll invite you in our club of Great Racers!";
        event_info[20] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $5,000  \n  4 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 22
        event_text[21] = "Event 22 - Elite on the beach.\n\nMessage from Mr.Fego:\nOh well, it seems you are worthy of respect.\nWe drove to the beach and are going\nto have a serious race. If you win,\nyou'll be one of us!";
        event_info[21] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $5,000  \n  3 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 23
        event_text[22] = "Event 23 - Best of the best.\n\nMessage from Mr.Fego:\nThe race of all the top racers.\nWinner gets the title of\nthe best driver in our club!\nPrepare a car! In this race\nI will be ruthless!";
        event_info[22] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $6,000  \n  5 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 24
        event_text[23] = "Event 24 - Mystery driver.\n\nMessage from Mr.Fego:\nFriend! Along came some unknown driver.\nHe’s been whipping our asses.\nAnd now he insists on racing with the best!\nAll hope is on you,\notherwise we will be disgraced!\nGet behind the wheel!";
        event_info[23] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $6,000  \n  4 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
        //Событие 25
        event_text[24] = "Event 25 - Great Race.\n\nMessage from Mr.Fego:\nIt is time to defend your title\nand prove that you are the best racer!\nIn this race the craziest will win.\nLet's roll!";
        event_info[24] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $6,000  \n  6 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
    }

    /// <summary>
    /// Restarts the fade and rebuilds both arrays for the current selected_line in the saved
    /// language. Only rus selects set_text; any other value gets English text, which OnGUI pairs
    /// with English headings only when the language is eng.
    /// </summary>
    public virtual void change()
    {
        alpha = 0;
        alpha_rel = 0;
        if (language == "rus")
            set_text();
        else
            set_text_eng();
    }

    /// <summary>
    /// Asks for the enlarged layout for the next ten fixed steps. Repeated calls keep it enlarged
    /// by resetting the countdown.
    /// </summary>
    public virtual void set_zoom()
    {
        zoom = 10;
    }
}
