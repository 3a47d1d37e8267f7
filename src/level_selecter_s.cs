/*
 * Runs a sideways carousel of 21 level cards for choosing a level. Start seeds any missing star,
 * level_clear and last_completed preferences and resets the easy flag and lose count. It also
 * centres the carousel on the last completed level, capped at index 20. Update moves
 * current_mission by keys and swipes, toggles the arrow objects, slides drawed_x toward the target
 * offset and plays a sound on each change. OnGUI draws every card from drawed_x with a growing
 * highlight, stars and a lock, and move_left and move_right change the selection within the same
 * bounds.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class level_selecter_s : MonoBehaviour
{
	private int i;

	public string my_text;

	private int total_elements;

	public Texture2D[] all_mission_image;

	public Texture2D blocked;

	private float blocked_width;

	private float blocked_height;

	public Texture2D back;

	private float[] all_image_width;

	private float[] all_image_height;

	private float[] scale;

	public int current_mission;

	private float mission_image_width;

	private float mission_image_height;

	private float start_x;

	private float drawed_x;

	private float drawed_y;

	private float touch_x;

	private float touch_y;

	private string now_clear;

	private float selecter_y;

	public Texture2D star_0;

	public Texture2D star_1;

	public Texture2D star_2;

	public Texture2D star_3;

	private float[] all_stars;

	private float star_y;

	public GameObject sound_mission_select;

	private float pre_miss;

	public GUIStyle font;

	public GameObject sound_selecter;

	private float mus_enable;

	private int mus_rel;

	public GUIStyle font2;

	public GUIStyle font2_shadow;

	private float pts_y;

	public level_selecter_s()
	{
		this.total_elements = 21;
		this.all_mission_image = new Texture2D[this.total_elements];
		// Integer division happens before the conversion to float, so on a 1280-wide screen this is
		// 213, not 213.33.
		this.blocked_width = Screen.width / 6;
		this.blocked_height = Screen.height / 6;
		this.all_image_width = new float[this.total_elements];
		this.all_image_height = new float[this.total_elements];
		this.scale = new float[this.total_elements];
		// Start replaces these card sizes with a third of the screen width and the screen height
		// divided by 1.7.
		this.mission_image_width = Screen.width / 2;
		this.mission_image_height = Screen.height / 2;
		this.start_x = Screen.width / 2 - this.mission_image_width / 2f;
		this.selecter_y = Screen.height * 0.22f;
		this.all_stars = new float[this.total_elements];
	}

	public virtual void Start()
	{
		PlayerPrefs.SetString("easy", "0");
		PlayerPrefs.SetInt("lose_count", 0);
		Application.targetFrameRate = 40;
		// An empty star_level0 is taken to mean there is no star data yet, so all 21 entries are
		// set to "0".
		if (PlayerPrefs.GetString("star_level0") == string.Empty)
		{
			for (int level = 0; level < 21; level++)
			{
				PlayerPrefs.SetString("star_level" + level.ToString(), "0");
			}
		}
		this.mission_image_width = Screen.width / 3;
		this.mission_image_height = Screen.height / 1.7f;
		this.now_clear = PlayerPrefs.GetString("level_clear");
		if (this.now_clear == string.Empty)
		{
			this.now_clear = "0";
			PlayerPrefs.SetString("level_clear", "0");
		}
		if (PlayerPrefs.GetString("last_completed") == string.Empty)
		{
			PlayerPrefs.SetString("last_completed", "0");
		}
		// A stored value above 20 is capped to the last card index.
		this.current_mission = (int)UnityBuiltins.parseFloat(PlayerPrefs.GetString("last_completed"));
		if (this.current_mission > 20)
		{
			this.current_mission = 20;
		}
		// Card i is drawn at drawed_x + i * card width, so this offset centres the current card.
		// On 1280x720 the card is 426 wide: start_x is 427 for card 0, and 427 - 3 * 426 = -851
		// for card 3, which puts card 3 back at 427.
		this.start_x = Screen.width / 2 - this.mission_image_width / 2f;
		this.start_x -= this.current_mission * this.mission_image_width;
		// drawed_x starts at the target, so the carousel opens without sliding.
		this.drawed_x = this.start_x;
		for (int level = 0; level < this.all_mission_image.Length; level++)
		{
			this.all_image_width[level] = this.mission_image_width;
			this.all_image_height[level] = this.mission_image_height;
			this.scale[level] = 1f;
			this.all_stars[level] = UnityBuiltins.parseFloat(PlayerPrefs.GetString("star_level" + level.ToString()));
		}
		this.star_y = this.selecter_y * 1.15f;
		// Matching pre_miss to the starting card keeps the selection sound from playing on the
		// first frame.
		this.pre_miss = this.current_mission;
		this.mus_enable = UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));
		if (this.mus_enable == 1f)
		{
			this.GetComponent<AudioSource>().Play();
		}
		this.pts_y = Screen.height * 0.185f;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("a") || Input.GetKeyDown(KeyCode.LeftArrow))
		{
			if (this.current_mission > 0)
			{
				this.current_mission--;
			}
		}
		if (Input.GetKeyDown("d") || Input.GetKeyDown(KeyCode.RightArrow))
		{
			if (this.current_mission < this.all_mission_image.Length - 1)
			{
				this.current_mission++;
			}
		}
		// Objects named arrow_left and arrow_right must be in the scene; otherwise GameObject.Find
		// returns null and the SendMessage call throws.
		if (this.current_mission == 0)
		{
			GameObject.Find("arrow_left").SendMessage("not_allow");
		}
		else
		{
			GameObject.Find("arrow_left").SendMessage("allow");
		}
		if (this.current_mission == this.all_mission_image.Length - 1)
		{
			GameObject.Find("arrow_right").SendMessage("not_allow");
		}
		else
		{
			GameObject.Find("arrow_right").SendMessage("allow");
		}
		foreach (Touch touch in Input.touches)
		{
			// Touch y grows upward, so touches at or below a seventh of the screen height are
			// ignored, which is 102 pixels on a 720-high screen.
			if (touch.position.y <= Screen.height / 7)
			{
				continue;
			}
			if (touch.phase == TouchPhase.Began)
			{
				this.touch_x = touch.position.x;
			}
			if (touch.phase == TouchPhase.Moved)
			{
				// A touch_x of 0 means there is no anchor. After one step the anchor is cleared,
				// so a swipe moves only one card until the slide below snaps and re-anchors it.
				if (this.touch_x != 0f)
				{
					if (this.touch_x < touch.position.x)
					{
						// A finger moving more than 10 pixels right from the anchor selects the
						// previous card; moving more than 10 left selects the next one.
						if (touch.position.x - this.touch_x > 10f)
						{
							if (this.current_mission > 0)
							{
								this.current_mission--;
								this.touch_x = 0f;
							}
						}
					}
					if (this.touch_x > touch.position.x)
					{
						if (this.touch_x - touch.position.x > 10f)
						{
							if (this.current_mission < this.all_mission_image.Length - 1)
							{
								this.current_mission++;
								this.touch_x = 0f;
							}
						}
					}
				}
			}
		}
		this.start_x = Screen.width / 2 - this.mission_image_width / 2f;
		this.start_x -= this.current_mission * this.mission_image_width;
		// drawed_x moves 25.3 pixels per frame and snaps on overshoot, so a 426-pixel move takes
		// 17 frames. On the snap, the anchor is set to the x of the last touch in the list.
		if (this.drawed_x < this.start_x)
		{
			this.drawed_x += 25.3f;
			if (this.drawed_x > this.start_x)
			{
				this.drawed_x = this.start_x;
				foreach (Touch touch in Input.touches)
				{
					this.touch_x = touch.position.x;
				}
			}
		}
		else if (this.drawed_x > this.start_x)
		{
			this.drawed_x -= 25.3f;
			if (this.drawed_x < this.start_x)
			{
				this.drawed_x = this.start_x;
				foreach (Touch touch in Input.touches)
				{
					this.touch_x = touch.position.x;
				}
			}
		}
		if (this.pre_miss != this.current_mission)
		{
			this.pre_miss = this.current_mission;
			if (this.mus_enable == 1f)
			{
				// The spawned sound object is destroyed after two seconds.
				UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(this.sound_selecter, this.transform.position, Quaternion.Euler(0f, 0f, 0f)), 2f);
			}
		}
	}

	public virtual void FixedUpdate()
	{
		this.mus_rel++;
		// mus_rel keeps counting, so this check passes only on the 30th fixed step, when the music
		// is restarted if it has stopped.
		if (this.mus_rel == 30 && this.mus_enable == 1f)
		{
			if (!this.GetComponent<AudioSource>().isPlaying)
			{
				this.GetComponent<AudioSource>().Play();
			}
		}
	}

	public virtual void OnGUI()
	{
		GUI.color = new Color(1, 1, 1, 1);
		GUI.depth = 2;
		this.i = 0;
		while (this.i < this.all_mission_image.Length)
		{
			float card_x = this.drawed_x + this.i * this.mission_image_width;
			// OnGUI runs for several GUI events per frame, so these 0.01 steps run that many times
			// per frame. The selected card grows toward 1.1 and the rest shrink toward 0.9.
			if (this.i == this.current_mission)
			{
				if (this.scale[this.i] < 1.1f)
				{
					this.scale[this.i] += 0.01f;
				}
			}
			else if (this.scale[this.i] > 0.9f)
			{
				this.scale[this.i] -= 0.01f;
			}
			GUIUtility.ScaleAroundPivot(new Vector2(this.scale[this.i], this.scale[this.i]), new Vector2(card_x + this.mission_image_width / 2f, this.selecter_y + this.mission_image_height / 2f));
			GUI.DrawTexture(new Rect(card_x, this.selecter_y, this.all_image_width[this.i], this.all_image_height[this.i]), this.all_mission_image[this.i]);
			GUI.Label(new Rect(card_x, this.selecter_y, this.all_image_width[this.i], this.all_image_height[this.i] * 0.9f), "LEVEL " + (this.i + 1).ToString(), this.font);
			// Only star values of exactly 1, 2 or 3 draw a rating.
			if (this.all_stars[this.i] != 0f)
			{
				if (this.all_stars[this.i] == 1f)
				{
					GUI.DrawTexture(new Rect(card_x + this.all_image_width[this.i] * 0.18f, this.star_y, this.all_image_width[this.i] * 0.67f, this.all_image_height[this.i] / 5f), this.star_1);
				}
				if (this.all_stars[this.i] == 2f)
				{
					GUI.DrawTexture(new Rect(card_x + this.all_image_width[this.i] * 0.18f, this.star_y, this.all_image_width[this.i] * 0.67f, this.all_image_height[this.i] / 5f), this.star_2);
				}
				if (this.all_stars[this.i] == 3f)
				{
					GUI.DrawTexture(new Rect(card_x + this.all_image_width[this.i] * 0.18f, this.star_y, this.all_image_width[this.i] * 0.67f, this.all_image_height[this.i] / 5f), this.star_3);
				}
			}
			// Cards whose index is above level_clear get the lock: with level_clear "2", cards 0
			// to 2 (LEVEL 1 to 3) stay open.
			if (UnityBuiltins.parseFloat(this.now_clear) < this.i)
			{
				GUI.DrawTexture(new Rect(card_x + this.mission_image_width / 2f - this.blocked_width / 2f, this.selecter_y + this.mission_image_height / 2f - this.blocked_height, this.blocked_width, this.blocked_width), this.blocked);
			}
			// The matrix is reset for each card so each scale applies to its own card only.
			GUI.matrix = Matrix4x4.identity;
			this.i++;
		}
		GUIUtility.ScaleAroundPivot(new Vector2(1.6f, 1.6f), new Vector2(30f, Screen.height - 100));
		GUI.matrix = Matrix4x4.identity;
	}

	public virtual void move_left()
	{
		if (this.current_mission > 0)
		{
			this.current_mission--;
		}
	}

	public virtual void move_right()
	{
		if (this.current_mission < this.all_mission_image.Length - 1)
		{
			this.current_mission++;
		}
	}

	public virtual void Main()
	{
		Application.targetFrameRate = 40;
	}
}
