/*
 * Draws a small fading particle that drifts away from the position that set_coord gives it, then
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class hp_ef_s : MonoBehaviour {
public Texture2D image1;
public Texture2D image2;
private Texture2D curr_image;
private float x;
private float y;

private float width;
private float height;
private float alpha;
private float up;
private float side;
private int rel;
public hp_ef_s () {
alpha = 1;
}

public void Start () {

curr_image = image1;
if(Random.value > 0.7f) curr_image = image2;

height = Screen.height * 0.01f;
width = height;

up = -2;
up += Random.value * 4;

side = Random.value * 4;
}

public void FixedUpdate () {
rel+=1;
// The particle stays opaque for ten physics steps, then loses 0.05 alpha per step, so it
// disappears about twenty steps later.
if(rel>10){
alpha-=0.05f;
}
if(alpha<=0){
Destroy(this.gameObject);
}

y+=up;
x-=side;
}

public void set_coord (Vector2 value) {
x = value.x;
y = value.y;
}

public void OnGUI () {
GUI.color= new Color(1,1,1,alpha);

GUI.depth = -1000;
GUI.DrawTexture(new Rect(x, y, width, height), curr_image);
}
}
