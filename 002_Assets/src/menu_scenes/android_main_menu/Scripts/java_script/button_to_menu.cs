/// <summary>
/// A top-left corner button that returns to "scene_base". Each Update sizes it and, while no object
/// tagged "tag_message" exists, watches Escape, touches and, in the Windows editor only, the mouse.
/// press loads the scene only while allow is 1, and function_allow changes allow. scale records the
/// idle (1), hover (1.05) and pressed (1.1) states, and FixedUpdate turns the gear angle only in
/// the hover state; OnGUI draws nothing. On mouse hover the button also sends a label to the
/// "button_info" object in the chosen language.
/// </summary>
[System.Serializable]
public class button_to_menu_s : UnityEngine.MonoBehaviour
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
    public UnityEngine.Texture2D gear;
    private float angle = 0;
    private int allow;
    private string language;

    public UnityEngine.Texture2D text_exit_rus;

    public UnityEngine.Texture2D text_exit_eng;

    public button_to_menu_s():base()
    {
        this.scale = 1;
        this.allow = 1;
    }
    
    /// <summary>
    /// language is the only value set here that lasts, because Update recomputes all geometry every
    /// frame.
    /// </summary>
    public virtual void Start()
    {
        this.x = (UnityEngine.Screen.width / 2) - (this.width / 2);
        this.y = (UnityEngine.Screen.height / 2) - (this.height / 2);
        this.width = (UnityEngine.Screen.width / 5);
        this.height = (UnityEngine.Screen.height / 8);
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
        this.language = UnityEngine.PlayerPrefs.GetString("language");
    }
    
    public virtual void Update()
    {
        // Height is 17% of the screen height and width is 1.4 times that. At 1080 px high the
        // button is 257.04 by 183.6 at the origin.
        this.height = UnityEngine.Screen.height * 0.17f;
        this.width = this.height * 1.4f;
        this.x = 0;
        this.y = 0;
        // Touches hit only the top-left quarter of the button, while the editor mouse test below
        // uses the full rectangle.
        this.mask_width = this.width / 2;
        this.mask_height = this.height / 2;
        this.mask_x = this.x;
        this.mask_y = this.y;
        var message_count = UnityEngine.GameObject.FindGameObjectsWithTag("tag_message").Length;
        // Any object tagged "tag_message" blocks all input here, Escape included.
        if (message_count == 0) 
        {
            // Escape calls LoadLevel directly, so it is not gated by allow the way press is.
            if (UnityEngine.Input.GetKeyDown("escape")) 
            {
                UnityEngine.Application.LoadLevel("scene_base");
            }
            // time counts Updates up to 5. Input is ignored on the first four Updates after the
            // scene loads and handled from the fifth on.
            if (this.time < 5) 
            {
                this.time++;
            }
            if (this.time == 5) 
            {
                this.mouse_x = UnityEngine.Input.mousePosition.x;
                this.mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
                // activate is set only in a frame where touch 0 has just begun. With no touches at
                // all, scale drops back to 1.
                if (0 < UnityEngine.Input.touchCount) 
                {
                    if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began) 
                    {
                        this.activate = 1;
                    }
                }
                else
                {
                    this.scale = 1;
                }
                if (this.activate == 1) 
                {
                    // Each touch inside the hit area sets the pressed scale, but only a touch in
                    // its Began phase calls press, so holding a finger down does not call it
                    // again.
                    for(this.i = 0; this.i < UnityEngine.Input.touchCount; this.i++)
                    {
                        this.touch_x = UnityEngine.Input.GetTouch(this.i).position.x;
                        this.touch_y = UnityEngine.Screen.height - UnityEngine.Input.GetTouch(this.i).position.y;
                        if ((((((this.touch_x > this.mask_x) && (this.touch_x < (this.mask_x + this.mask_width))) && (this.touch_y > this.mask_y)) && (this.touch_y < (this.mask_y + this.mask_height))))) 
                        {
                            this.scale = 1.1f;
                            UnityEngine.MonoBehaviour.print("pressed");
                            if (UnityEngine.Input.GetTouch(this.i).phase == UnityEngine.TouchPhase.Began) 
                            {
                                this.press();
                            }
                        }
                    }
                    // Cleared after one pass, so the touch loop runs only in frames where touch 0
                    // begins.
                    this.activate = 0;
                }
                // Mouse hover and click handling exists only for WindowsEditor. Other platforms
                // rely on the touch path above.
                switch (UnityEngine.Application.platform)
                {
                    case UnityEngine.RuntimePlatform.WindowsEditor:
                        if ((((((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) > this.y) && ((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) < (this.y + this.height))) && (UnityEngine.Input.mousePosition.x > this.x)) && (UnityEngine.Input.mousePosition.x < (this.x + this.width)))) 
                        {
                            this.scale = 1.05f;
                            // Any language value other than "eng", including an empty one, gets
                            // the alternative label.
                            if (this.language == "eng") 
                            {
                                UnityEngine.GameObject.Find("button_info").SendMessage("set_text", "MAIN MENU");
                            }
                            else
                            {
                                UnityEngine.GameObject.Find("button_info").SendMessage("set_text", "ВЫЙТИ В МЕНЮ");
                            }
                            // Holding the button raises the hover scale of 1.05 to 1.1, which also
                            // stops the gear in FixedUpdate.
                            if (UnityEngine.Input.GetMouseButton(0)) 
                            {
                                this.scale = 1.1f;
                            }
                            if (UnityEngine.Input.GetMouseButtonDown(0)) 
                            {
                                this.press();
                            }
                            return;
                        }
                        else
                        {
                            this.scale = 1;
                        }
                        break;
                }
            }
        }
    }
    
    public virtual void FixedUpdate()
    {
        // The gear turns only while scale is exactly the hover value 1.05 set in Update. The
        // pressed value 1.1 and the idle value 1 leave it still.
        if (this.scale == 1.05f) 
        {
            this.angle -= 0.2f;
        }
    }
    
    public virtual void OnGUI()
    {
    }
    
    /// <summary>
    /// The scene loads only while allow is 1, which is its value from the constructor.
    /// </summary>
    public virtual void press()
    {
        if (this.allow == 1) 
        {
            UnityEngine.Application.LoadLevel("scene_base");
        }
    }
    
    /// <summary>
    /// Any value other than 1 blocks press until 1 is set again.
    /// </summary>
    public virtual void function_allow(int value)
    {
        this.allow = value;
    }
    
    public virtual void Main()
    {
    }
}
