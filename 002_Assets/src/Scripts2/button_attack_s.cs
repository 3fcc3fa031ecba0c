/*
 * Draws the on-screen attack button in the bottom-left corner and turns a tap, click or the Space
 * key into player_car_s.android_attack = 1 for that frame. Update clears the flag, recomputes the
 * layout from the screen height, picks the fill level from player_car_s.shot and hit-tests input.
 * OnGUI draws the stacked textures, and FixedUpdate pulses spacebar_alpha from the player's
 * button_rel. Start must find an object named player_car with player_car_s before the other
 * methods run.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class button_attack_s : MonoBehaviour
{
    public Texture2D[] scales = new Texture2D[17];
    public Texture2D image_on_back;
    public Texture2D image_on_up;
    public Texture2D image_item;
    public Texture2D text;
    public Texture2D text_rus;
    public Texture2D[] prices;
    public int[] prices_int;
    [HideInInspector]
    public float touch_x;
    [HideInInspector]
    public float touch_y;
    [HideInInspector]
    public float width;
    [HideInInspector]
    public float height;
    [HideInInspector]
    public float mask_width;
    [HideInInspector]
    public float mask_height;
    [HideInInspector]
    public float x;
    [HideInInspector]
    public float y;
    [HideInInspector]
    public float mask_x;
    [HideInInspector]
    public float mask_y;
    private float scale = 1;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    private int activate;
    private float curr_scale;
    public float value;
    private float one_pix;
    private int car_number;
    private money_back_s money_s;
    private player_car_s player_s;
    private int allow_weapon = 1;
    public Texture2D spacebar_image;
    public Texture2D spacebar_image_rus;
    private float spacebar_alpha;
    private int rel;
    private string language;

    public virtual void Start()
    {
        language = PlayerPrefs.GetString("language");
        width = (Screen.width * 0.12f);
        height = (Screen.height * 0.2f);
        width = height;
        one_pix = (width * 0.1f);
        x = one_pix;
        y = one_pix;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        // The mask equals the button here, so these offsets are zero; a mask of a different size
        // would be centered on the button.
        if (mask_width != width)
        {
            float a = mask_width - width;
            mask_x -= a / 2;
        }
        if (mask_height != height)
        {
            float b = mask_height - height;
            mask_y -= b / 2;
        }
        // Update and FixedUpdate dereference player_s every frame, so player_car must exist when
        // Start runs.
        player_s = (player_car_s)GameObject.Find("player_car").GetComponent("player_car_s");
    }

    public virtual void Update()
    {
        // Cleared first so the flag is 1 only in frames where press() runs below.
        player_s.android_attack = 0;
        value = player_s.shot;
        one_pix = (Screen.height * 0.02f);
        width = (Screen.height * 0.2f);
        height = width;
        x = one_pix;
        y = Screen.height - height - one_pix;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        // Maps shot to a texture index, e.g. shot 5 gives 8 and scales[8]; shot 12 gives 19.2,
        // clamped to 16. OnGUI truncates the float when indexing.
        curr_scale = value * 1.6f;
        if (!(curr_scale <= 16))
            curr_scale = 16;
        // Input is ignored for the first five Update calls.
        if (time < 5)
            time++;
        if (time == 5)
        {
            mouse_x = Input.mousePosition.x;
            // Input positions count up from the bottom and GUI rectangles down from the top, so y
            // is flipped.
            mouse_y = Screen.height - Input.mousePosition.y;
            i = 0;
            while (i < Input.touchCount)
            {
                touch_x = Input.GetTouch(i).position.x;
                touch_y = Screen.height - Input.GetTouch(i).position.y;
                // Strict comparisons make a point exactly on the mask edge a miss. Only a touch in
                // its Began phase presses, so holding a finger does not repeat.
                if (!(touch_x <= mask_x) && !(touch_x >= (mask_x + mask_width)) && !(touch_y <= mask_y) && !(touch_y >= (mask_y + mask_height)))
                {
                    print("pressed");
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                        press();
                }
                i++;
            }
            if (!(mouse_x <= mask_x) && !(mouse_x >= (mask_x + mask_width)) && !(mouse_y <= mask_y) && !(mouse_y >= (mask_y + mask_height)))
            {
                // Hovering enlarges the drawing by 10% around the button's center in OnGUI.
                scale = 1.1f;
                if (Input.GetMouseButtonDown(0))
                    press();
            }
            else
                scale = 1;
        }
        // Holding Space presses in every frame, unlike touch and click.
        if (Input.GetKey(KeyCode.Space))
            press();
    }

    public virtual void FixedUpdate()
    {
        if ((player_s.closed_enemy != null) && (player_s.shot > 0))
        {
            // While an enemy is set and shots remain, the alpha rises 0.05 per tick for button_rel
            // below 20, falls afterwards and resets to 0 at 40.
            if (player_s.button_rel < 20)
                spacebar_alpha += 0.05f;
            else
                spacebar_alpha -= 0.05f;
            if (player_s.button_rel == 40)
                spacebar_alpha = 0;
        }
        else
        {
            spacebar_alpha = 0;
        }
    }

    public virtual void OnGUI()
    {
        if (allow_weapon == 0)
            GUI.color = new Color(1, 1, 1, 0.6f);
        // Reset before scaling so the hover scale starts from an unscaled matrix.
        GUI.matrix = Matrix4x4.identity;
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
        GUI.DrawTexture(new Rect(x, y, width, height), image_on_back);
        GUI.DrawTexture(new Rect(x, y, width, height), scales[(int)curr_scale]);
        GUI.DrawTexture(new Rect(x, y, width, height), image_on_up);
        GUI.DrawTexture(new Rect(x, y, width, height), image_item);
        if (language == "eng")
            GUI.DrawTexture(new Rect(x, y, width, height), text);
        else
            GUI.DrawTexture(new Rect(x, y, width, height), text_rus);
    }

    public virtual void press()
    {
        player_s.android_attack = 1;
    }

    public virtual void Main()
    {
    }
}
