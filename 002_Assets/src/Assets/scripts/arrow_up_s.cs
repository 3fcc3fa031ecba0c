/*
 * Draws a small up-arrow button at a screen-relative spot on the left, and turns taps, editor
 * mouse clicks and forward scroll-wheel motion into a scroll_up message to the object named
 * event_lines. Update does all the layout and hit testing, but only while no object tagged
 * tag_message exists, so an open message box freezes the button. OnGUI then draws the button with
 * the scale that Update chose. press also plays a short click sound, throttled by a counter that
 * FixedUpdate advances. set_visible hides the drawing and the sound, but input is still handled
 * and scroll_up is still sent.
 */
#pragma warning disable 219
#pragma warning disable 168
#pragma warning disable 114
[System.Serializable]
public class arrow_up_s : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject sound_click;
    private UnityEngine.GameObject my_sound_click;
    [UnityEngine.HideInInspector]
    public float touch_x;
    [UnityEngine.HideInInspector]
    public float touch_y;
    [UnityEngine.HideInInspector]
    public float width;
    [UnityEngine.HideInInspector]
    public float height;
    [UnityEngine.HideInInspector]
    public float mask_width;
    [UnityEngine.HideInInspector]
    public float mask_height;
    [UnityEngine.HideInInspector]
    public float x;
    [UnityEngine.HideInInspector]
    public float y;
    [UnityEngine.HideInInspector]
    public float mask_x;
    [UnityEngine.HideInInspector]
    public float mask_y;
    public UnityEngine.Texture2D button_image;
    private float scale;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    private int activate;
    private int visible;
    /// <summary>
    /// Volume read from PlayerPrefs, kept as a boxed float and unboxed in press.
    /// </summary>
    private object sound_value;
    /// <summary>
    /// Counts fixed steps since the last click sound. press plays a sound only once this count is
    /// above 10.
    /// </summary>
    private int sound_rel;
    public arrow_up_s() {
        scale = 1;
        visible = 1;
    }
    public virtual void Start() {
        // The preference is read as a 0–100 value and scaled to an AudioSource volume: a stored 80
        // gives 0.8. A missing key reads as 0, which mutes the click.
        sound_value = UnityEngine.PlayerPrefs.GetFloat("sound_value") / 100;
        // Screen.width / 5 is integer division before the float assignment, so 1366 / 5 gives 273,
        // not 273.2. These centred values are replaced by Update on its first frame with no
        // message open.
        width = UnityEngine.Screen.width / 5;
        height = UnityEngine.Screen.height / 8;
        x = UnityEngine.Screen.width / 2 - width / 2;
        y = UnityEngine.Screen.height / 2 - height / 2;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if (mask_width != width) {
            float dif_width = mask_width - width;
            mask_x -= dif_width / 2;
        }
        if (mask_height != height) {
            float dif_height = mask_height - height;
            mask_y -= dif_height / 2;
        }
    }
    public virtual void FixedUpdate() => sound_rel++;
    public virtual void Update() {
        // While any tag_message object exists, the button neither moves nor reacts to input,
        // including the scroll wheel.
        if (UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag("tag_message")) == 0) {
            // Layout is recomputed each frame so it follows resolution changes. On a 1920x1080
            // screen, height is 86.4, width is 112.32, x is about 157.4 and y is 190.08.
            x = UnityEngine.Screen.width * 0.08199997f;
            y = UnityEngine.Screen.height * 0.176f;
            height = UnityEngine.Screen.height * 0.08f;
            width = height * 1.3f;
            mask_width = width;
            mask_height = height;
            mask_x = x;
            mask_y = y;
            // The first five Update calls ignore pointer input. After that, time stays at 5.
            if (time < 5) time++;
            if (time == 5) {
                mouse_x = UnityEngine.Input.mousePosition.x;
                // Input positions have their origin at the bottom left, while GUI rects use the
                // top left, so y is flipped against Screen.height.
                mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
                if (UnityEngine.Input.touchCount > 0) {
                    // Hit testing runs only on a frame where the first touch has just begun. With
                    // no touches at all, the pressed scale is cleared.
                    if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began) activate = 1;
                } else scale = 1;
                if (activate == 1) {
                    for (i = 0; i < UnityEngine.Input.touchCount; i++) {
                        touch_x = UnityEngine.Input.GetTouch(i).position.x;
                        touch_y = UnityEngine.Screen.height - UnityEngine.Input.GetTouch(i).position.y;
                        // The bounds are strict, so a touch exactly on an edge misses. Any touch
                        // inside enlarges the button, but only a touch whose own phase is Began
                        // calls press.
                        if (touch_x > mask_x && touch_x < mask_x + mask_width && touch_y > mask_y && touch_y < mask_y + mask_height) {
                            scale = 1.1f;
                            UnityEngine.MonoBehaviour.print("pressed");
                            if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began) press();
                        }
                    }
                    activate = 0;
                }
                // Mouse hover and click are checked only in the Windows editor. Hover gives scale
                // 1.05, holding the left button gives 1.1, and the frame of the click calls press.
                if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor) {
                    if (UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y > y && UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y < y + height && UnityEngine.Input.mousePosition.x > x && UnityEngine.Input.mousePosition.x < x + width) {
                        scale = 1.05f;
                        if (UnityEngine.Input.GetMouseButton(0)) scale = 1.1f;
                        if (UnityEngine.Input.GetMouseButtonDown(0)) press();
                    } else scale = 1;
                }
            }
            // Scrolling the wheel forward presses the button on any frame with no message open,
            // even during the first five frames.
            if (UnityEngine.Input.GetAxis("Mouse ScrollWheel") > 0) press();
        }
    }
    public virtual void OnGUI() {
        if (visible == 1) {
            // Scaling about the button's centre makes it grow in place rather than toward the
            // screen corner.
            UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(scale, scale), new UnityEngine.Vector2(x + width / 2, y + height / 2));
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, width, height), button_image);
        }
    }
    public virtual void press() {
        // The scroll request is sent on every press, before and regardless of the visibility and
        // sound checks. If no active object is named event_lines, Find returns null and this call
        // throws.
        UnityEngine.GameObject.Find("event_lines").SendMessage("scroll_up");
        // sound_rel > 10 means more than ten fixed steps (about 0.2 s at Unity's default step).
        // Rapid scrolling still sends every scroll_up but plays at most one click per interval.
        if (visible == 1 && sound_rel > 10) {
            sound_rel = 0;
            my_sound_click = UnityEngine.Object.Instantiate(sound_click, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
            ((UnityEngine.AudioSource)my_sound_click.GetComponent(typeof(UnityEngine.AudioSource))).volume = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(sound_value);
            // The spawned sound object is destroyed one second later.
            UnityEngine.Object.Destroy(my_sound_click, 1);
        }
    }
    public virtual void set_visible(int value) => visible = value;
    public virtual void Main() {
    }
}
