/*
 * Implements a screen-space button that draws a texture and calls press when it is touched or
 * clicked. Start centres a rectangle one fifth of the screen wide and one eighth high, and copies
 * it into the mask rectangle used for touches; the mouse test uses x, y, width and height
 * directly. After a five-frame delay, Update converts input to GUI coordinates (origin at
 * top-left) and sets scale for hover and hold. Arrow keys tune the test_ fractions that OnGUI uses
 * as the drawn rectangle, and space prints those fractions.
 */
using System;
using UnityEngine;
[System.Serializable]
public class base_button : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Texture drawn by OnGUI over the rectangle built from the test_ fractions.
    /// </summary>
    public UnityEngine.Texture2D button_image;
    /// <summary>
    /// Last touch position examined, in GUI coordinates where y grows downward from the top edge.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float touch_x = 0;
    [UnityEngine.HideInInspector]
    public float touch_y = 0;
    /// <summary>
    /// Size of the mouse hit rectangle; Start derives it from the screen size.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float width = 0;
    [UnityEngine.HideInInspector]
    public float height = 0;
    /// <summary>
    /// Touch hit rectangle; Start makes it equal to the x, y, width, height rectangle and keeps it
    /// centred on that rectangle if its size differs.
    /// </summary>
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
    /// <summary>
    /// Feedback factor: 1 at rest, 1.05 under the mouse, 1.1 while the mouse is held or a touch is
    /// inside.
    /// </summary>
    private float scale;
    /// <summary>
    /// Fractions of screen width and height for the drawn rectangle; all start at 0, so the texture
    /// has no size until arrow keys change them.
    /// </summary>
    private float test_x = 0;
    private float test_y = 0;
    private float test_width = 0;
    private float test_height = 0;
    /// <summary>
    /// Frame counter that delays input handling until the fifth Update call.
    /// </summary>
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    /// <summary>
    /// Set to 1 when touch 0 begins and left at 1 in this class, so from then on every frame scans
    /// all touches.
    /// </summary>
    private int activate = 0;
    public base_button() : base()
    {
        scale = 1;
    }
    public virtual new void Start()
    {
        // Screen.width and Screen.height are ints, so these divide as integers: 1920x1080 gives
        // width 384 and height 135, then x = 960 - 192 = 768 and y = 540 - 67.5 = 472.5.
        width = UnityEngine.Screen.width / 5;
        height = UnityEngine.Screen.height / 8;
        x = UnityEngine.Screen.width / 2 - this.width / 2;
        y = UnityEngine.Screen.height / 2 - this.height / 2;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        // A mask larger than the button has its excess split evenly so it stays centred: a mask 40
        // wider moves mask_x left by 20.
        if (mask_width != width)
        {
            var overflow_x = (mask_width - width);
            mask_x = (mask_x - overflow_x / 2);
        }
        if (mask_height != height)
        {
            var overflow_y = (mask_height - height);
            mask_y = (mask_y - overflow_y / 2);
        }
    }
    public virtual new void Update()
    {
        // Counts up to 5 and stops, so the block below is skipped on the first four frames and
        // runs on every frame after.
        if (time < 5)
        {
            ++time;
        }
        if (time == 5)
        {
            this.mouse_x = UnityEngine.Input.mousePosition.x;
            // Input uses a bottom-left origin and GUI a top-left one; subtracting from
            // Screen.height converts, so on a 1080-high screen a pointer at y 1000 maps to 80.
            this.mouse_y = (UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y);
            if (UnityEngine.Input.touchCount > 0)
            {
                if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
                {
                    activate = 1;
                }
            }
            else
            {
                // With no touches the scale is reset; the mouse test below may raise it again this
                // frame.
                scale = 1;
            }
            if (activate == 1)
            {
                this.i = 0;
                // Every current touch is tested against the mask rectangle with strict bounds, so
                // a touch exactly on an edge misses.
                while (i < UnityEngine.Input.touchCount)
                {
                    this.touch_x = UnityEngine.Input.GetTouch(i).position.x;
                    this.touch_y = (UnityEngine.Screen.height - UnityEngine.Input.GetTouch(i).position.y);
                    if ((touch_x > mask_x)
                        &&
                        (touch_x < mask_x + mask_width)
                        &&
                        (touch_y > mask_y)
                        &&
                        (touch_y < mask_y + mask_height)
                    )
                    {
                        scale = 1.1f;
                        UnityEngine.MonoBehaviour.print("pressed");
                        // Only a touch that starts inside the mask presses; a touch that slides in
                        // only enlarges the button.
                        if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began)
                        {
                            this.press();
                        }
                    }

                    i++;
                }
            }
            // Mouse test on the x, y, width, height rectangle, also with strict bounds; it runs
            // after the touch loop, so its scale assignment replaces the touch one each frame.
            if (!((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) <= y)
                && !((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) >= (y + height))
                && !((UnityEngine.Input.mousePosition.x) <= x)
                && !((UnityEngine.Input.mousePosition.x) >= (x + width)))
            {
                scale = 1.05f;
                if (UnityEngine.Input.GetMouseButton(0))
                {
                    scale = 1.1f;
                }

                // GetMouseButtonDown is true only on the frame the button goes down, so a held
                // click calls press once.
                if (UnityEngine.Input.GetMouseButtonDown(0))
                {
                    press();
                }
            }
            else
            {
                scale = 1;
            }
            // Tuning keys: with LeftShift held the arrows change the size fractions, otherwise the
            // position fractions, by 0.002 per frame while held.
            if (UnityEngine.Input.GetKey(KeyCode.LeftShift))
            {
                if (UnityEngine.Input.GetKey("left"))
                {
                    test_width = test_width - 0.002f;
                }

                if (UnityEngine.Input.GetKey("right"))
                {
                    test_width = test_width + 0.002f;
                }

                if (UnityEngine.Input.GetKey("up"))
                {
                    test_height = test_height - 0.002f;
                }

                if (UnityEngine.Input.GetKey("down"))
                {
                    test_height = test_height + 0.002f;
                }
            }
            else
            {
                if (UnityEngine.Input.GetKey("left"))
                {
                    test_x = test_x - 0.002f;
                }

                if (UnityEngine.Input.GetKey("right"))
                {
                    test_x = test_x + 0.002f;
                }

                if (UnityEngine.Input.GetKey("up"))
                {
                    test_y = test_y - 0.002f;
                }

                if (UnityEngine.Input.GetKey("down"))
                {
                    test_y = test_y + 0.002f;
                }
            }
            string text;
            // Space prints the four fractions as assignment lines; concatenating onto null yields
            // only the appended text, such as x=Screen.width*0.1;.
            if (UnityEngine.Input.GetKeyDown("space"))
            {
                text = null;
                text = (text + ("x=Screen.width*" + test_x) + ";\n");
                text = (text + ("y=Screen.height*" + test_y) + ";\n");
                text = (text + ("width=Screen.width*" + test_width) + ";\n");
                text = (text + ("height=Screen.height*" + test_height) + ";\n");
                UnityEngine.MonoBehaviour.print(text);
            }
        }
    }
    public virtual new void OnGUI()
    {
        // The rectangle is the test_ fractions times the current screen size, so at 1920x1080 a
        // test_x of 0.1 puts the left edge at 192.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width * test_x, UnityEngine.Screen.height * test_y, UnityEngine.Screen.width * test_width, UnityEngine.Screen.height * test_height), button_image);
    }
    /// <summary>
    /// Called on a began touch or mouse-down inside the button; this version only logs.
    /// </summary>
    public virtual new void press()
    {
        UnityEngine.MonoBehaviour.print("!!!!!!!!!!!!!!!!!!");
    }
}
