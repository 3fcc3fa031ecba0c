/*
 * Shows the saved money on a banner at the top centre of the screen, a tenth of the screen high
 * and four times as wide. Update rereads the value every frame.
 */
using UnityEngine;

[System.Serializable]
public class money_back_s : MonoBehaviour {
	public Texture2D image;
	public GUIStyle font;
	public float money;
	private float width;
	private float height;
	private float x;
	private float y;

	public virtual void Update() { // кошелёк следит за сохранёнными деньгами, поэтому оплаченная покупка видна сразу.
		money = PlayerPrefs.GetInt("money");
	}

	public virtual void OnGUI() {
		height = Screen.height * 0.1f;
		width = height * 4;
		x = Screen.width / 2 - width / 2;
		y = 0;
		GUI.DrawTexture(new Rect(x, y, width, height), image);
		GUI.Label(new Rect(x, y, width, height), "$" + (int)money, font);
	}
}
