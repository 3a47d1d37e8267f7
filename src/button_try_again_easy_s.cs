/*
 * Draws a screen-relative button that fades in and, once the stored lose_count is above 2, reloads
 * the current scene with the "easy" preference set to "1" and lose_count reset to 0. Before that
 * point, a press only plays this object's AudioSource, and only when the music preference parses
 * to 1. Start fixes the button rectangle and the allow flag, and Update hit-tests touches and the
 * mouse to pick the press scale. FixedUpdate advances the fade and spin, and OnGUI draws with
 * them.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class button_try_again_easy_s : MonoBehaviour
{
	public Texture2D button_image;

	[HideInInspector]
	public float touch_x;

	[HideInInspector]
	public float touch_y;

	[HideInInspector]
	public float width;

	[HideInInspector]
	public float height;

	[HideInInspector]
	public float mask_width;

	[HideInInspector]
	public float mask_height;

	[HideInInspector]
	public float x;

	[HideInInspector]
	public float y;

	[HideInInspector]
	public float mask_x;

	[HideInInspector]
	public float mask_y;

	private float scale;

	private float test_x;

	private float test_y;

	private float test_width;

	private float test_height;

	private int time;

	private int i;

	private float mouse_x;

	private float mouse_y;

	private int activate;

	private float alpha;

	private int allow;

	public Texture2D ef;

	private float angle;

	private float mus_enable;

	public button_try_again_easy_s()
	{
		this.scale = 1f;
	}

	public virtual void Start()
	{
		this.mus_enable = UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));
		// On 1280x720 this gives a button about 609x213 pixels with its top-left corner at (340,
		// 469).
		this.x = Screen.width * 0.266000211f;
		this.y = Screen.height * 0.651998758f;
		this.width = Screen.width * 0.476000577f;
		this.height = Screen.height * 0.296000242f;
		this.mask_width = this.width;
		this.mask_height = this.height;
		this.mask_x = this.x;
		this.mask_y = this.y;
		// A mask made larger than the button is shifted back by half the difference so it stays
		// centred: a 500-wide mask on a 400-wide button moves 50 pixels left.
		if (this.mask_width != this.width)
		{
			this.mask_x -= (this.mask_width - this.width) / 2f;
		}
		if (this.mask_height != this.height)
		{
			this.mask_y -= (this.mask_height - this.height) / 2f;
		}
		if (PlayerPrefs.GetInt("lose_count") > 2)
		{
			this.allow = 1;
		}
	}

	public virtual void Update()
	{
		// Input is ignored for the first four Update calls; time then stays at 5, so the checks
		// run on every later frame.
		if (this.time < 5)
		{
			this.time++;
		}
		if (this.time == 5)
		{
			this.mouse_x = Input.mousePosition.x;
			this.mouse_y = Screen.height - Input.mousePosition.y;
			// activate latches to 1 on the first touch that begins and is never cleared.
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					this.activate = 1;
				}
			}
			else
			{
				this.scale = 1f;
			}
			if (this.activate == 1)
			{
				this.i = 0;
				while (this.i < Input.touchCount)
				{
					this.touch_x = Input.GetTouch(this.i).position.x;
					this.touch_y = Screen.height - Input.GetTouch(this.i).position.y;
					if (this.touch_x > this.mask_x)
					{
						if (this.touch_x < this.mask_x + this.mask_width)
						{
							if (this.touch_y > this.mask_y)
							{
								if (this.touch_y < this.mask_y + this.mask_height)
								{
									this.scale = 1.1f;
									print("pressed");
									// Only a touch in its Began phase presses, so a held finger
									// enlarges the button without repeating the action.
									if (Input.GetTouch(this.i).phase == TouchPhase.Began)
									{
										this.press();
									}
								}
							}
						}
					}
					this.i++;
				}
			}
			// The mouse is tested against the drawn rectangle, not the mask. A miss reaches the
			// reset to 1 below, which also undoes a 1.1 scale set by a touch in this frame.
			if (Screen.height - Input.mousePosition.y > this.y)
			{
				if (Screen.height - Input.mousePosition.y < this.y + this.height)
				{
					if (Input.mousePosition.x > this.x)
					{
						if (Input.mousePosition.x < this.x + this.width)
						{
							this.scale = 1.05f;
							if (Input.GetMouseButton(0))
							{
								this.scale = 1.1f;
							}
							if (Input.GetMouseButtonDown(0))
							{
								this.press();
							}
							return;
						}
					}
				}
			}
			this.scale = 1f;
		}
	}

	public virtual void FixedUpdate()
	{
		// At 0.03 per fixed step the fade reaches full opacity in about 34 steps when allowed, and
		// stops near 0.6 after about 20 steps otherwise.
		if (this.allow == 1)
		{
			if (this.alpha < 1f)
			{
				this.alpha += 0.03f;
			}
		}
		else if (this.alpha < 0.6f)
		{
			this.alpha += 0.03f;
		}
		this.angle += 1f;
	}

	public virtual void OnGUI()
	{
		GUI.color = new Color(1, 1, 1, this.alpha);
		GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + this.width / 2f, this.y + this.height / 2f));
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.button_image);
		if (this.allow == 1)
		{
			GUI.color = new Color(1, 1, 1, this.alpha / 2f);
			// ScaleAroundPivot multiplies into the current GUI.matrix, so this stretch stacks on
			// the button scale and the rotation stacks on both, all about the button's centre.
			GUIUtility.ScaleAroundPivot(new Vector2(this.scale * 0.7f, this.scale * 1.7f), new Vector2(this.x + this.width / 2f, this.y + this.height / 2f));
			GUIUtility.RotateAroundPivot(this.angle, new Vector2(this.x + this.width / 2f, this.y + this.height / 2f));
			GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.ef);
		}
		GUI.matrix = Matrix4x4.identity;
	}

	public virtual void press()
	{
		if (this.allow == 1)
		{
			PlayerPrefs.SetInt("lose_count", 0);
			PlayerPrefs.SetString("easy", "1");
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (this.mus_enable == 1f)
		{
			this.GetComponent<AudioSource>().Play();
		}
	}
}
