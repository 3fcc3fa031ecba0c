/*
 * Draws two horizontal bars across the top and bottom of the screen that ease in, hold, then fade
 * out and destroy their own object. set_fire swaps in fire_image, which makes FixedUpdate enlarge
 * the bars, snap them to the screen edges and use a shorter timing; gui_s calls it straight after
 * instantiating the prefab.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class black_border_s : MonoBehaviour
{
    public Texture2D image;
    public Texture2D image2;
    private float x;
    private float y;
    private float width;
    private float height;
    private float x2;
    private float y2;
    private int rel;
    private float alpha = 1;
    public Texture2D fire_image;

    public virtual void Start()
    {
        width = Screen.width;
        height = Screen.height * 0.3f;
        y = -height;
        y2 = Screen.height;
    }

    public virtual void FixedUpdate()
    {
        if (image == fire_image)
            height = Screen.height * 0.55f;
        rel++;
        if (image != fire_image)
        {
            if (rel < 100)
            {
                // Each tick closes a tenth of the gap to 0, e.g. on a 1000-pixel screen -300,
                // -270, -243; the bottom bar eases toward Screen.height - height the same way.
                y -= y / 10;
                y2 -= (y2 - (Screen.height - height)) / 10;
            }
            // At rel exactly 100 neither branch runs; fading at 0.1 per tick removes the object
            // about ten ticks later.
            if (rel > 100)
            {
                alpha -= 0.1f;
                if (!(alpha > 0))
                    Destroy(gameObject);
            }
        }
        else
        {
            if (rel < 30)
            {
                y = 0;
                y2 = Screen.height - height;
            }
            if (rel > 30)
            {
                alpha -= 0.05f;
                if (!(alpha > 0))
                    Destroy(gameObject);
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.color = new Color(1, 1, 1, alpha);
        if (image != fire_image)
        {
            GUI.DrawTexture(new Rect(x, y, width, height), image);
            GUI.DrawTexture(new Rect(x2, y2, width, height), image);
        }
        else
        {
            // Negative height over the same area mirrors the top fire bar vertically.
            GUI.DrawTexture(new Rect(x, y + height, width, -height), image);
            GUI.DrawTexture(new Rect(x2, y2, width, height), image);
        }
    }

    public virtual void set_fire()
    {
        image = fire_image;
    }

    public virtual void Main()
    {
    }
}
