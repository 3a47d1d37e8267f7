/*
 * Runs a level. It counts barrier blocks at start, then each fixed step steers the camera, rotates
 * music, fades in from black and polls the scene by tag. When no ball is found, it spends a life
 * and spawns a launch button, platform and ball, or shows the lose text once lives run out. When
 * only barrier blocks remain, it spawns the level-completed object and removes the platform, ball
 * and arrow. quake, bonus_time and ball_s are read here but never assigned in this class. OnGUI
 * draws the remaining lives and the fade.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class controller_s : UnityEngine.MonoBehaviour
{
	private int rel;
	public UnityEngine.GameObject ball;
	public UnityEngine.GameObject button_ball_start;
	private int one_create;
	private int step;
	public int life;
	public UnityEngine.GameObject platform;
	public UnityEngine.GameObject platform_end;
	public int bonus_rel;
	public int bonus_index;
	public int bonus_time;
	public ball_s ball_s;
	private UnityEngine.GameObject my_camera;
	public float quake;
	public UnityEngine.Texture2D level_completed_image;
	public UnityEngine.Texture2D star_image;
	private int completed_rel;
	private int start_completed;
	public UnityEngine.GameObject level_completed;
	/// <summary>
	/// Starts at -1 in Start and rises with each respawn, so the first respawn leaves it at 0.
	/// </summary>
	public int life_down;
	public int curr_level;
	public int one_lose;
	public UnityEngine.GameObject lose_text;
	public UnityEngine.Texture2D ball_image;
	private float ball_x;
	private float ball_y;
	private float ball_width;
	private float ball_height;
	private int i;
	public int barrier_count;
	private UnityEngine.GameObject[] all_blocks;
	private string level_name;
	public UnityEngine.Texture2D black;
	private float black_alpha;
	private int start_step;
	public UnityEngine.GameObject ready_text;
	public UnityEngine.GameObject go_text;
	public UnityEngine.AudioClip[] mus;
	private float mus_enabled;
	private int mus_rel;
	private int bonus_count;
	public UnityEngine.GameObject fullscreen_button;
	public UnityEngine.GameObject empty_obj;
	private UnityEngine.Vector3 empty_x;
	private UnityEngine.GameObject obj_empty;
	public UnityEngine.GUIStyle timer_font;
	public UnityEngine.GUIStyle timer_font_shadow;
	private int timer;
	public int timer_max;
	private int timer_rel;

	public controller_s () {
		this.black_alpha = 1;
	}

	public virtual void Start () {
		// Overrides any value set in the Inspector, so the countdown always starts from 100.
		this.timer_max = 100;
		this.timer = this.timer_max;
		// Music plays only when this stored string parses to exactly 1.
		this.mus_enabled = UnityBuiltins.parseFloat(UnityEngine.PlayerPrefs.GetString("music"));
		UnityEngine.Object.Instantiate(this.ready_text, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
		UnityEngine.Object.Instantiate(this.go_text, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
		this.level_name = UnityEngine.Application.loadedLevelName;
		// Names longer than 6 characters take their last two characters as the number, others only
		// their last one: "level12" gives 12, "level5" gives 5.
		if (this.level_name.Length > 6) {
			this.curr_level = (int)UnityBuiltins.parseFloat(this.level_name.Substring(this.level_name.Length - 2, 2));
		} else {
			this.curr_level = (int)UnityBuiltins.parseFloat(this.level_name.Substring(this.level_name.Length - 1, 1));
		}
		UnityEngine.MonoBehaviour.print("level: " + this.curr_level.ToString());
		this.life_down = -1;
		this.my_camera = UnityEngine.GameObject.Find("camera");
		// The easy flag is cleared at once, so the 15 lives apply to this load only.
		if (UnityEngine.PlayerPrefs.GetString("easy") == "1") {
			UnityEngine.PlayerPrefs.SetString("easy", "0");
			this.life = 15;
		}
		// Life icon size follows the screen: a 600-pixel-high screen gives 72-pixel icons, the
		// first drawn at y 528.
		this.ball_width = UnityEngine.Screen.width * 0.07f;
		this.ball_height = UnityEngine.Screen.height * 0.12f;
		this.ball_x = 0;
		this.ball_y = UnityEngine.Screen.height - this.ball_height;
		this.all_blocks = UnityEngine.GameObject.FindGameObjectsWithTag("tag_block");
		this.i = 0;
		// Barrier blocks are counted once here; completion later means the tag_block count has
		// fallen to this number.
		while (this.i < this.all_blocks.Length) {
			if (this.all_blocks[this.i].name == "barrier") {
				this.barrier_count++;
			}
			this.i++;
		}
		// One life is taken here and another with each respawn, including the first.
		this.life--;
		// Ceil(value * 5) - 1 gives indices 0 to 4, so at least five clips are needed. A value of
		// 0.5 gives ceil(2.5) - 1 = 2; a value of 0 also gives 0.
		this.GetComponent<UnityEngine.AudioSource>().clip = this.mus[(int)(UnityEngine.Mathf.Max(UnityEngine.Mathf.Ceil(UnityEngine.Random.value * 5), 1) - 1)];
		UnityEngine.Object.Instantiate(this.fullscreen_button, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
		// The copy, not the prefab, is the object that FixedUpdate keeps in view.
		this.obj_empty = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.empty_obj, this.empty_obj.transform.position, UnityEngine.Quaternion.Euler(0, 0, 0));
	}

	public virtual void FixedUpdate () {
		// Moves the camera 0.1 along z per step until the copy's viewport x lies between 0 and
		// 0.02.
		this.empty_x = this.my_camera.GetComponent<UnityEngine.Camera>().WorldToViewportPoint(this.obj_empty.transform.position);
		if (!(this.empty_x.x >= 0)) {
			this.my_camera.transform.position = new UnityEngine.Vector3(this.my_camera.transform.position.x, this.my_camera.transform.position.y, this.my_camera.transform.position.z - 0.1f);
		}
		if (!(this.empty_x.x <= 0.02f)) {
			this.my_camera.transform.position = new UnityEngine.Vector3(this.my_camera.transform.position.x, this.my_camera.transform.position.y, this.my_camera.transform.position.z + 0.1f);
		}
		this.ball_width = UnityEngine.Screen.width * 0.07f;
		this.ball_height = UnityEngine.Screen.height * 0.12f;
		this.ball_x = 0;
		this.ball_y = UnityEngine.Screen.height - this.ball_height;
		// Checked every 30 steps; a new random clip starts only after the current one has stopped.
		if (this.mus_enabled == 1) {
			this.mus_rel++;
			if (this.mus_rel == 30) {
				this.mus_rel = 0;
				if (!this.GetComponent<UnityEngine.AudioSource>().isPlaying) {
					this.GetComponent<UnityEngine.AudioSource>().clip = this.mus[(int)(UnityEngine.Mathf.Max(UnityEngine.Mathf.Ceil(UnityEngine.Random.value * 5), 1) - 1)];
					this.GetComponent<UnityEngine.AudioSource>().Play();
				}
			}
		}
		// Alpha falls by 0.02 for 50 steps, from 1 to 0, after which OnGUI stops drawing the
		// cover.
		if (this.start_step < 50) {
			this.start_step++;
			this.black_alpha -= 0.02f;
		}
		if (this.start_completed == 0) {
			// Balls are polled every 10 steps. step counts polls that found none and is not reset
			// when a ball exists, so the tenth such poll, at least 100 steps in, triggers a
			// respawn or the single lose text.
			this.rel++;
			if (this.rel == 10) {
				this.rel = 0;
				if (UnityEngine.GameObject.FindGameObjectsWithTag("tag_ball").Length == 0) {
					this.bonus_rel = 500;
					this.step++;
					if (this.step == 10) {
						this.step = 0;
						if (this.life > 0) {
							this.life--;
							this.life_down++;
							UnityEngine.Object.Instantiate(this.button_ball_start, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
							UnityEngine.Object.Instantiate(this.platform, new UnityEngine.Vector3(0.04f, -0.1f, 0), this.platform.transform.rotation);
							UnityEngine.Object.Instantiate(this.ball, new UnityEngine.Vector3(-0.03412879f, 0.4f, -0.03241045f), UnityEngine.Quaternion.Euler(0, 0, 0));
						} else if (this.one_lose == 0) {
							this.one_lose = 1;
							UnityEngine.Object.Instantiate(this.lose_text, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
						}
					}
				}
			}
		}
		// bonus_rel climbs to 2000 and holds there; reset_rel and an empty ball poll set it back.
		if (this.bonus_rel < 2000) {
			this.bonus_rel++;
		}
		if (this.bonus_time > 0) {
			this.bonus_time--;
		}
		// bonus_index is cleared once the bonus timer has run out or ball_s is missing.
		if (this.bonus_time == 0) {
			this.bonus_index = 0;
		}
		if (this.ball_s == null) {
			this.bonus_index = 0;
			this.bonus_time = 0;
		}
		// The camera's x shrinks by a tenth each step, easing back toward 0: 1 becomes 0.9, then
		// 0.81.
		this.my_camera.transform.position = new UnityEngine.Vector3(this.my_camera.transform.position.x - this.my_camera.transform.position.x / 10, this.my_camera.transform.position.y, this.my_camera.transform.position.z);
		// Each step quake drops by 0.01, and the camera moves by a random offset between -quake
		// and +quake on both x and y.
		if (!(this.quake <= 0)) {
			this.quake -= 0.01f;
			this.my_camera.transform.position = new UnityEngine.Vector3(this.my_camera.transform.position.x - this.quake, this.my_camera.transform.position.y, this.my_camera.transform.position.z);
			this.my_camera.transform.position = new UnityEngine.Vector3(this.my_camera.transform.position.x + UnityEngine.Random.value * this.quake * 2, this.my_camera.transform.position.y, this.my_camera.transform.position.z);
			this.my_camera.transform.position = new UnityEngine.Vector3(this.my_camera.transform.position.x, this.my_camera.transform.position.y - this.quake, this.my_camera.transform.position.z);
			this.my_camera.transform.position = new UnityEngine.Vector3(this.my_camera.transform.position.x, this.my_camera.transform.position.y + UnityEngine.Random.value * this.quake * 2, this.my_camera.transform.position.z);
		}
		if (this.start_completed == 0) {
			// Completion is polled every 11 steps; once it is found, the ball checks above stop.
			this.completed_rel++;
			if (this.completed_rel > 10) {
				this.completed_rel = 0;
				if (UnityEngine.GameObject.FindGameObjectsWithTag("tag_block").Length == this.barrier_count) {
					this.start_completed = 1;
				}
			}
		}
		// start_completed goes from 1 to 2 in the same step it is set, so the block below runs
		// exactly once and later steps only count upward.
		if (this.start_completed > 0) {
			this.start_completed++;
		}
		if (this.start_completed == 2) {
			((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.level_completed, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0))).SendMessage("set_level", this.curr_level);
			if (UnityEngine.GameObject.Find("platform") != null) {
				UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("platform"));
			}
			if (UnityEngine.GameObject.Find("ball(Clone)") != null) {
				UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("ball(Clone)"));
			}
			// Vector3 is a struct, so the changed copy must be written back through the transform.
			UnityEngine.Vector3 arrow_position = UnityEngine.GameObject.Find("arrow").transform.position;
			arrow_position.x = -100;
			UnityEngine.GameObject.Find("arrow").transform.position = arrow_position;
		}
		// The timer loses one every 31 steps while the ball moves with positive speed, and stops
		// at 0.
		if (this.ball_s != null && !(this.ball_s.speed <= 0)) {
			this.timer_rel++;
			if (this.timer_rel > 30) {
				this.timer_rel = 0;
				this.timer--;
				if (this.timer < 0) {
					this.timer = 0;
				}
			}
		}
	}

	public virtual void OnGUI () {
		UnityEngine.GUI.depth = 300;
		this.i = 0;
		// At most 7 icons are drawn, stacked upward from the bottom-left corner, whatever the life
		// count.
		while (this.i < this.life) {
			if (this.i < 7) {
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.ball_x, this.ball_y - this.ball_height * this.i, this.ball_width, this.ball_height), this.ball_image);
			}
			this.i++;
		}
		if (this.start_step < 50) {
			UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, this.black_alpha);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.black);
			UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 1);
		}
	}

	/// <summary>
	/// Puts bonus_rel at 300, below the 500 set after an empty ball poll.
	/// </summary>
	public virtual void reset_rel () {
		this.bonus_rel = 300;
	}

	/// <summary>
	/// Takes effect at the next 30-step music check; any value other than 1 keeps new clips from
	/// starting.
	/// </summary>
	public virtual void set_mus_enabled (int value) {
		this.mus_enabled = value;
	}
}
