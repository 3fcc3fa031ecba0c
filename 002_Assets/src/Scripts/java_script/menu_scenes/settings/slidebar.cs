/// <summary>
/// A settings slider that keeps a 0–1 value and shows it as a knob on a horizontal or vertical
/// track. The mouse can drag the knob, and the value is turned into an integer from 0 to 19 that is
/// sent to the "event_lines" object through set_upper_line. Start seeds the value from the stored
/// "upper_line" count. Each Update lays out the track, places the knob from the value, lets a drag
/// override that position, and then reads the value back from where the knob ended up. OnGUI draws
/// the track and knob with an alpha that fades in, and change_value sets the value from a 0–19
/// count.
/// </summary>
[System.Serializable]
public class slidebar_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D slide_back_horizontal;
    public UnityEngine.Texture2D slide_back_vertical;
    public UnityEngine.Texture2D slide_button;
    public bool vertical;
    public float x_koeff;
    public float y_koeff;
    public float width_koeff;
    public float height_koeff;
    private float x;
    private float y;
    private float width;
    private float height;
    private float button_x;
    private float button_y;
    private float button_width;
    private float button_height;
    /// <summary>
    /// The fraction of the knob's travel: 0 at the near end of the track, 1 when the knob touches
    /// the far end.
    /// </summary>
    public float value = 0;
    /// <summary>
    /// Set to 1 by a press inside the track and cleared by any left-button release, even one
    /// outside the track.
    /// </summary>
    private int me_enabled = 0;
    private float mouse_x;
    private float mouse_y;
    private float min_x;
    private float max_x;
    private float min_y;
    private float max_y;
    /// <summary>
    /// Holds the last count sent to "event_lines", so the message goes out only when the count
    /// changes. Because it starts at 0, a starting count of 0 is never sent.
    /// </summary>
    private int transform_value = 0;
    private int pre_transform_value = 0;
    private float upper_line;

    public slidebar_s():base()
    {
        this.vertical = true;
    }
    private float alpha = 0;
    
    public virtual void Start()
    {
        this.upper_line = UnityEngine.PlayerPrefs.GetInt("upper_line");
        // Float division maps the stored count onto 0–1. For example, 10 gives about 0.526.
        this.value = this.upper_line / 19;
    }
    
    public virtual void Update()
    {
        // Every coordinate is scaled by the screen height alone, so all the koeffs, including
        // x_koeff, are fractions of the height.
        this.x = UnityEngine.Screen.height * this.x_koeff;
        this.y = UnityEngine.Screen.height * this.y_koeff;
        if (!this.vertical) 
        {
            this.width = UnityEngine.Screen.height * this.width_koeff;
            this.height = UnityEngine.Screen.height * this.height_koeff;
            this.button_y = this.y;
            this.button_width = this.width * 0.13f;
            this.button_height = this.button_width;
            this.min_x = this.x;
            this.max_x = this.x + this.width;
            // The knob travels over the track length minus its own width, so a value of 1 puts its
            // far edge flush with the end of the track.
            this.button_x = min_x + ((((this.max_x - this.button_width) - this.min_x)) * this.value);
        }
        else
        {
            // In vertical mode width_koeff sets the track's length (here its height) and
            // height_koeff its thickness, so one set of koeffs serves both orientations.
            this.width = UnityEngine.Screen.height * this.height_koeff;
            this.height = UnityEngine.Screen.height * this.width_koeff;
            this.button_x = this.x;
            this.button_height = this.height * 0.13f;
            this.button_width = this.button_height;
            this.min_y = this.y;
            this.max_y = this.y + this.height;
            this.min_x = this.x;
            this.max_x = this.x + this.width;
            this.button_y = min_y + ((((this.max_y - this.button_height) - this.min_y)) * this.value);
        }
        // GUI y grows downward while mousePosition y grows upward, hence Screen.height minus y. A
        // drag starts only on a press inside the track rectangle.
        if ((((((UnityEngine.Input.mousePosition.x > this.min_x) && (UnityEngine.Input.mousePosition.x < this.max_x)) && ((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) > this.y)) && ((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) < (this.y + this.height))) && UnityEngine.Input.GetMouseButtonDown(0))) 
        {
            this.me_enabled = 1;
        }
        if (this.me_enabled == 1) 
        {
            if (!this.vertical) 
            {
                // Centres the knob under the cursor, then clamps it so it stays inside the track.
                this.mouse_x = UnityEngine.Input.mousePosition.x - (this.button_width / 2);
                if (this.mouse_x < this.min_x) 
                {
                    this.mouse_x = this.min_x;
                }
                if (this.mouse_x > (this.max_x - this.button_width)) 
                {
                    this.mouse_x = this.max_x - this.button_width;
                }
                this.button_x = this.mouse_x;
            }
            else
            {
                this.mouse_y = (UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) - (this.button_height / 2);
                if (this.mouse_y < this.min_y) 
                {
                    this.mouse_y = this.min_y;
                }
                if (this.mouse_y > (this.max_y - this.button_height)) 
                {
                    this.mouse_y = this.max_y - this.button_height;
                }
                this.button_y = this.mouse_y;
            }
        }
        if (UnityEngine.Input.GetMouseButtonUp(0)) 
        {
            // On release the current value is stored under "slider_value". That is a different key
            // from the "upper_line" count read in Start.
            UnityEngine.PlayerPrefs.SetFloat("slider_value", this.value);
            this.me_enabled = 0;
        }
        string s = null;
        if (!this.vertical) 
        {
            // Turns the knob position back into a fraction. The "#.##" format rounds to two
            // decimals and gives an empty string for zero, which is why the empty case is replaced
            // by "0" below.
            s = ((this.button_x - this.min_x) / ((this.max_x - this.button_width) - this.min_x)).ToString("#.##", System.Globalization.CultureInfo.InvariantCulture);
        }
        else
        {
            s = ((this.button_y - this.min_y) / ((this.max_y - this.button_height) - this.min_y)).ToString("#.##", System.Globalization.CultureInfo.InvariantCulture);
        }
        if (s == string.Empty) 
        {
            s = "0";
        }
        this.value = UnityScript.Lang.UnityBuiltins.parseFloat(s);
        // Example: a count of 10 gives 0.526, which formats as "0.53", and 0.53 × 19 = 10.07
        // rounds back to 10. The stored count therefore survives the two-decimal round trip.
        this.transform_value = ((int)UnityEngine.Mathf.Round((this.value * 19) * 1f));
        if (this.pre_transform_value != this.transform_value) 
        {
            UnityEngine.GameObject.Find("event_lines").SendMessage("set_upper_line", this.transform_value);
            this.pre_transform_value = this.transform_value;
        }
        // Alpha rises by 0.01 per Update, so the slider is fully opaque after about 100 frames.
        if (!(this.alpha >= 1)) 
        {
            this.alpha += 0.01f;
        }
    }
    
    public virtual void OnGUI()
    {
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, this.alpha);
        if (!this.vertical) 
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.x, this.y, this.width, this.height), this.slide_back_horizontal);
        }
        else
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.x, this.y, this.width, this.height), this.slide_back_vertical);
        }
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.button_x, this.button_y, this.button_width, this.button_height), this.slide_button);
    }
    
    /// <summary>
    /// Takes a count on the 0–19 scale. The knob moves to match it on the next Update.
    /// </summary>
    public virtual void change_value(float value2)
    {
        this.value = value2 / 19;
    }
    
    public virtual void Main()
    {
    }
}
