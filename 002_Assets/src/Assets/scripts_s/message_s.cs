/*
 * Shows a modal message. Start pauses time, OnGUI draws a dimmed full-screen backdrop with the
 * text, and the first Update spawns either one ok button or a no/yes pair, each given this object
 * so it can call my_result. The caller must supply the text with set_text, the host with get_host
 * and the mode with button_mode before that first Update. Once a result arrives, every tag_message
 * object is destroyed and the result is passed to the host as message_result.
 */
#pragma warning disable 219
#pragma warning disable 168
#pragma warning disable 114
[System.Serializable]
public class message_s : UnityEngine.MonoBehaviour {
    //mode
    private int mode;
    private int i;
    /// <summary>
    /// Stays 0 until the buttons are spawned, so they are created only once.
    /// </summary>
    private int start_in_step;
    public UnityEngine.GUIStyle font;
    public UnityEngine.Texture2D back;
    public UnityEngine.GameObject message_ok;
    public UnityEngine.GameObject message_yes;
    public UnityEngine.GameObject message_no;
    private string text;
    private float font_size;
    private UnityEngine.GameObject my_host;
    private string result;
    public message_s() {
    }
    public virtual void Start() {
        result = string.Empty;
        // The text is scaled by Screen.height / font_size, e.g. 1.08 on a 1080-high screen, so the
        // label keeps its size relative to the screen.
        font_size = 1000;
        // Pauses time until a button's press sets it back to 1. Update and OnGUI still run while
        // paused.
        UnityEngine.Time.timeScale = 0;
    }
    public virtual void Update() {
        if (start_in_step == 0) {
            start_in_step++;
            // Mode 1 spawns an ok button and mode 2 spawns a no and a yes button. Any other mode
            // spawns none.
            if (mode == 1) UnityEngine.Object.Instantiate(message_ok, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0)).SendMessage("set_base", gameObject);
            if (mode == 2) {
                UnityEngine.Object.Instantiate(message_no, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0)).SendMessage("set_base", gameObject);
                UnityEngine.Object.Instantiate(message_yes, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0)).SendMessage("set_base", gameObject);
            }
        }
        // An empty result means no answer has arrived yet. Destroy takes effect at the end of the
        // frame, so message_result is still sent in the same Update.
        if (result != string.Empty) {
            UnityEngine.GameObject[] objects = null;
            objects = UnityEngine.GameObject.FindGameObjectsWithTag("tag_message");
            for (i = 0; i < objects.Length; i++) UnityEngine.Object.Destroy(objects[i]);
            my_host.SendMessage("message_result", result);
        }
    }
    public virtual void button_mode(int value) => mode = value;
    public virtual void OnGUI() {
        UnityEngine.GUI.depth = -5000;
        // The backdrop draws at 90% opacity, and this colour stays set for the labels below.
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 0.9f);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), back);
        // The scale pivots on the screen centre at 45% of the height, which lies inside the label
        // rect below (30% to 60% of the height).
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(UnityEngine.Screen.height / font_size, UnityEngine.Screen.height / font_size), new UnityEngine.Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.45f));
        UnityEngine.GUI.Label(new UnityEngine.Rect(0, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width, UnityEngine.Screen.height * 0.3f), text, font);
        UnityEngine.GUI.Label(new UnityEngine.Rect(0, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width, UnityEngine.Screen.height * 0.3f), text, font);
    }
    public virtual void set_text(string value) => text = value;
    public virtual void get_host(UnityEngine.GameObject value) => my_host = value;
    public virtual void my_result(string value) => result = value;
    public virtual void Main() {
    }
}
