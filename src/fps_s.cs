/*
 * Averages timeScale divided by frame time over each half-second interval to get the frame rate.
 * While verefy_enabled is 1, it lowers fps_verefy by 0.3 on each frame below 23 fps and raises it
 * by 0.1 otherwise.
 */
using System;

[Serializable]
public class fps_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle current_font;
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	private string fps_text;
	private int step;
	public float fps_verefy;
	private float curr_fps;
	public int verefy_enabled;

	public fps_s () {
		this.updateInterval = 0.5f;
		this.verefy_enabled = 1;
	}

	public virtual void Start () {}

	public virtual void Update () {
		this.timeleft -= UnityEngine.Time.deltaTime;
		// With timeScale 1 and 0.02-second frames, each frame adds 50, so the mean is 50.
		this.accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
		this.frames++;
		if (!(this.timeleft > 0)) {
			this.curr_fps = this.accum / this.frames;
			this.fps_text = "fps:" + this.curr_fps.ToString("f0");
			this.timeleft = this.updateInterval;
			this.accum = 0;
			this.frames = 0;
		}
		if (UnityEngine.Input.GetKeyDown("f12")) {}
		if (this.verefy_enabled == 1) {
			if (!(this.curr_fps >= 23)) {
				this.fps_verefy -= 0.3f;
			} else {
				this.fps_verefy += 0.1f;
			}
		}
	}

	public virtual void OnGUI () {}
}
