/*
 * Draws the picture for one upgrade at the right edge of the screen, centred vertically, whenever
 * set_info holds a nonzero number; 0 hides it. The picture comes from info when the saved language
 * is "eng", otherwise from info_rus.
 */
using UnityEngine;

[System.Serializable]
public class info_drawer_s : MonoBehaviour {
	public Texture2D[] info;     // 1 броня, 2 двигатель, 3 гидравлика, 4 нитро, 5 шины, 6 оружие
	public Texture2D[] info_rus;
	private int curr_info;
	private string language;

	public virtual void Start() {
		language = PlayerPrefs.GetString("language");
	}

	public virtual void set_info(int value) {
		curr_info = value;
	}

	public virtual void OnGUI() {
		if (curr_info == 0) return;
		float height = Screen.height * 0.3f;
		float width = height * 2;
		float x = Screen.width - width - height * 0.1f;
		float y = Screen.height / 2 - height / 2;
		// curr_info counts from 1, so 3 (hydraulics) reads element 2.
		if (language == "eng") GUI.DrawTexture(new Rect(x, y, width, height), info[curr_info - 1]);
		else GUI.DrawTexture(new Rect(x, y, width, height), info_rus[curr_info - 1]);
	}
}
