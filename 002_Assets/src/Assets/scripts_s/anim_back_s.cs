/*
 * Draws a ring texture centred on the screen, sized from the screen height each frame and rotated
 * a little on every fixed step. OnGUI sets a GUI depth of 2000, so the ring sits beneath GUI drawn
 * at lower depths, such as the message and its buttons.
 */
#pragma warning disable 219
#pragma warning disable 168
#pragma warning disable 114
[System.Serializable]
public class anim_back_s : UnityEngine.MonoBehaviour {
    public UnityEngine.Texture2D image;
    public UnityEngine.Texture2D round;
    private float scale;
    private float alpha;
    private float x;
    private float y;
    private float width;
    private float height;
    private float round_scale;
    private float round_alpha;
    private float angle;
    private int rel1;
    private int rel2;
    public anim_back_s() {
    }
    public virtual void Start() {
        scale = 1;
        round_scale = 1;
        // Starting the counters just below their wrap values makes the first pulse and the first
        // ring reset happen ten fixed steps after start.
        rel1 = 490;
        rel2 = 390;
    }
    public virtual void Update() {
        // The ring is a square a quarter of the screen height on each side (270 px on a 1080-high
        // screen), centred on the screen.
        width = UnityEngine.Screen.height * 0.25f;
        height = width;
        x = UnityEngine.Screen.width / 2 - width / 2;
        y = UnityEngine.Screen.height / 2 - height / 2;
    }
    public virtual void FixedUpdate() {
        angle -= 0.3f;
        rel1++;
        // Every 500 fixed steps the pulse restarts at scale 1.5 and alpha 0. At 0.001 per step,
        // the scale is back to 1 after about 500 steps.
        if (rel1 == 500) {
            rel1 = 0;
            scale = 1.5f;
            alpha = 0;
        }
        if (scale > 1) {
            scale -= 0.001f;
            if (scale < 1) scale = 1;
        }
        if (alpha < 1) alpha += 0.001f;
        if (round_scale < 10) round_scale += 0.01f;
        if (round_alpha > 0) round_alpha -= 0.0001f;
        rel2++;
        if (rel2 == 400) {
            rel2 = 0;
            round_scale = 1;
            round_alpha = 0.5f;
        }
        // These assignments run last in every step, so OnGUI always draws the ring at alpha 0.6
        // and scale 5, whatever the counters above set.
        round_alpha = 0.6f;
        round_scale = 5;
    }
    public virtual void OnGUI() {
        UnityEngine.GUI.depth = 2000;
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(scale, scale), new UnityEngine.Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2));
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, alpha);
        // Resetting the matrix discards the pulse scale just applied, so the ring below is drawn
        // only with the rotation and round_scale set after this line.
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.identity;
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, round_alpha);
        // angle drops by 0.3 degrees on each fixed step, so the ring turns steadily about the
        // screen centre.
        UnityEngine.GUIUtility.RotateAroundPivot(angle, new UnityEngine.Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2));
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(round_scale, round_scale), new UnityEngine.Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2));
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, width, height), round);
    }
    public virtual void Main() {
    }
}
