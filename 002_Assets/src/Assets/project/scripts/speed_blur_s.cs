using UnityEngine;

[System.Serializable]
public class speed_blur_s : MonoBehaviour { // размытие камеры "real_camera" на скорости (здесь только состояние).
	public int active = 1; // 1 - визуальные эффекты разрешены качеством графики, иначе - 0.
	public int blur; // 1 - размытие включено, иначе - 0.

	public virtual void blur_on(){ // нитро разогнало машину выше максимальной скорости.
		if (active == 1) blur = 1;
	}

	public virtual void blur_off(){
		blur = 0;
	}

	public virtual void set_active(int value){ // при низком качестве графики эффекты выключены.
		active = value;
		if (value == 0) blur = 0;
	}
}
