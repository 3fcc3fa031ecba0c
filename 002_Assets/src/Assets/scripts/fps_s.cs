/*
 * Measures frame rate: each frame adds the instantaneous rate to a running sum, and every
 * updateInterval seconds the average goes into curr_fps and fps_text. Main sets a 60 fps target
 * when called.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class fps_s : MonoBehaviour {
	public GUIStyle current_font;
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	private string fps_text;
	private int step;
	public float fps_verefy;
	private float curr_fps;
	public int verefy_enabled;

	public fps_s()
	{
		updateInterval = 0.5f;
		verefy_enabled = 1;
	}
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds timeScale/deltaTime; e.g. frames of 0.02 s at timeScale 1 each add 50,
		// averaging 50 fps.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (!(timeleft > 0))
		{
			curr_fps = accum / frames;
			fps_text = RuntimeServices.op_Addition("fps:", curr_fps.ToString("f0"));
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
	
	public virtual void OnGUI()
	{
	}
	public virtual void Main()
	{
		Application.targetFrameRate = 60;
	}
}
