/// <summary>
/// The shop's left button, which signals the shop_camera_s component on the "Camera" object through
/// android_left. Update clears the flag, places the button near the left edge, and after a
/// five-Update start-up delay calls press when a touch begins or the mouse clicks inside it. press
/// sets the flag, so it stays set only until this script's next Update. OnGUI draws the button at
/// 85% opacity, enlarged by 10% about its centre while touched or hovered.
/// </summary>
[System.Serializable]
public class button_shop_left_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D button_image;
    [UnityEngine.HideInInspector]
    public float touch_x = 0;
    [UnityEngine.HideInInspector]
    public float touch_y = 0;
    [UnityEngine.HideInInspector]
    public float width = 0;
    [UnityEngine.HideInInspector]
    public float height = 0;
    [UnityEngine.HideInInspector]
    public float mask_width = 0;
    [UnityEngine.HideInInspector]
    public float mask_height = 0;
    [UnityEngine.HideInInspector]
    public float x = 0;
    [UnityEngine.HideInInspector]
    public float y = 0;
    [UnityEngine.HideInInspector]
    public float mask_x = 0;
    [UnityEngine.HideInInspector]
    public float mask_y = 0;
    private float scale;
    private float test_x = 0;
    private float test_y = 0;
    private float test_width = 0;
    private float test_height = 0;
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    private int activate = 0;
    private player_car_s player_car_s;

    private shop_camera_s shop_camera_s;

    public button_shop_left_s():base()
    {
        this.scale = 1;
    }
    
    public virtual void Start()
    {
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        if (this.mask_width != this.width) 
        {
            var a = this.mask_width - this.width;
            this.mask_x -= (a / 2);
        }
        if (this.mask_height != this.height) 
        {
            var b = this.mask_height - this.height;
            this.mask_y -= (b / 2);
        }
        // Looked up once, and every Update depends on it.
        this.shop_camera_s = ((shop_camera_s)(UnityEngine.GameObject.Find("Camera").GetComponent("shop_camera_s")));
    }
    
    public virtual void Update()
    {
        // Reset every frame, so a press shows up as a one-frame pulse of 1.
        this.shop_camera_s.android_left = 0;
        // Example at 1920x1080: width 192, height 288, x 192, and y about 382.3.
        this.y = UnityEngine.Screen.height * 0.3540004f;
        this.width = UnityEngine.Screen.width * 0.1f;
        this.height = this.width * 1.5f;
        // Setting x to the width leaves a gap of one button width between the button and the left
        // edge.
        this.x = this.width;
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        if (this.time < 5) 
        {
            this.time++;
        }
        // Input is handled from the fifth Update on.
        if (this.time == 5) 
        {
            this.mouse_x = UnityEngine.Input.mousePosition.x;
            this.mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
            // scale returns to 1 unless a touch or the mouse is over the button this frame.
            this.scale = 1;
            for(this.i = 0; this.i < UnityEngine.Input.touchCount; this.i++)
            {
                this.touch_x = UnityEngine.Input.GetTouch(this.i).position.x;
                this.touch_y = UnityEngine.Screen.height - UnityEngine.Input.GetTouch(this.i).position.y;
                if ((((((this.touch_x > this.mask_x) && (this.touch_x < (this.mask_x + this.mask_width))) && (this.touch_y > this.mask_y)) && (this.touch_y < (this.mask_y + this.mask_height))))) 
                {
                    this.scale = 1.1f;
                    // Only touches in their Began phase press, so a held finger does not keep
                    // firing.
                    if (UnityEngine.Input.GetTouch(this.i).phase == UnityEngine.TouchPhase.Began) 
                    {
                        this.press();
                    }
                }
            }
            // A mouse click is tested separately from touches and sets the same flag.
            if ((((((this.mouse_x > this.mask_x) && (this.mouse_x < (this.mask_x + this.mask_width))) && (this.mouse_y > this.mask_y)) && (this.mouse_y < (this.mask_y + this.mask_height))))) 
            {
                this.scale = 1.1f;
                if (UnityEngine.Input.GetMouseButtonDown(0)) 
                {
                    this.press();
                }
            }
        }
    }
    
    public virtual void OnGUI()
    {
        // The 0.85 alpha on GUI.color applies to the draw that follows.
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 0.85f);
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(this.scale, this.scale), new UnityEngine.Vector2(this.x + (this.width / 2), this.y + (this.height / 2)));
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.x, this.y, this.width, this.height), this.button_image);
    }
    
    public virtual void press()
    {
        this.shop_camera_s.android_left = 1;
    }
    
    public virtual void Main()
    {
    }
}
