/// <summary>
/// Spins a square texture around the screen centre, drawn at GUI depth 100 so it sits behind GUI
/// drawn at lower depths. Update resizes and centres it and advances the angle by 0.3 degrees per
/// frame, which is one turn every 1200 frames. OnGUI then rotates the GUI matrix before drawing.
/// </summary>
[System.Serializable]
public class round_back_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D round;
    private float x;
    private float y;
    private float width;
    private float height;
    private float angle;
    
    public round_back_s():base()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // The side is 95% of the screen height. At 1920x1080 it is 1026 px, with x = 960 - 513 =
        // 447 and y = 540 - 513 = 27.
        this.width = UnityEngine.Screen.height * 0.95f;
        this.height = this.width;
        this.x = (UnityEngine.Screen.width / 2) - (this.width / 2);
        this.y = (UnityEngine.Screen.height / 2) - (this.height / 2);
        this.angle += 0.3f;
    }
    
    public virtual void OnGUI()
    {
        UnityEngine.GUIUtility.RotateAroundPivot(this.angle, new UnityEngine.Vector2((UnityEngine.Screen.width / 2), (UnityEngine.Screen.height / 2)));
        UnityEngine.GUI.depth = 100;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.x, this.y, this.width, this.height), this.round);
    }
    
    public virtual void Main()
    {
    }
}
