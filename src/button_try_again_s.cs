/*
 * Draws a screen-relative button that fades in and reloads the current scene when it is tapped or
 * clicked. Start fixes its rectangle and FixedUpdate raises alpha. Update hit-tests touches and
 * the mouse to pick a hover or press scale and call press, and OnGUI draws with that alpha and
 * scale.
 */
using System;
using UnityEngine;

[Serializable]
public class button_try_again_s : MonoBehaviour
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

	public button_try_again_s()
	{
		this.scale = 1f;
	}

	public virtual void Start()
	{
		// On 1280x720 the button is about 607x213 pixels with its top-left corner at (340, 216).
		this.x = Screen.width * 0.266000211f;
		this.y = Screen.height * 0.300000369f;
		this.width = Screen.width * 0.474000573f;
		this.height = Screen.height * 0.296000242f;
		this.mask_width = this.width;
		this.mask_height = this.height;
		this.mask_x = this.x;
		this.mask_y = this.y;
		if (this.mask_width != this.width)
		{
			this.mask_x -= (this.mask_width - this.width) / 2f;
		}
		if (this.mask_height != this.height)
		{
			this.mask_y -= (this.mask_height - this.height) / 2f;
		}
	}

	public virtual void FixedUpdate()
	{
		// alpha rises by 0.03 per fixed step and reaches full opacity after about 34 steps.
		if (this.alpha < 1f)
		{
			this.alpha += 0.03f;
		}
	}

	public virtual void Update()
	{
		// The first four Update calls skip input; after that time stays at 5 and input is read
		// every frame.
		if (this.time < 5)
		{
			this.time++;
		}
		if (this.time == 5)
		{
			this.mouse_x = Input.mousePosition.x;
			this.mouse_y = Screen.height - Input.mousePosition.y;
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
			// Once any touch has begun, activate stays 1 and every touch is tested against the
			// mask. Only a touch in its Began phase presses, so holding a finger does not repeat
			// the action.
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
			// The mouse is tested against the drawn rectangle. A hit returns before the reset to 1
			// below, and GetMouseButtonDown gives one press per click.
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

	public virtual void OnGUI()
	{
		GUI.color = new Color(1, 1, 1, this.alpha);
		// Scaling about the centre keeps the button in place as it grows to 1.05 on hover or 1.1
		// on press.
		GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + this.width / 2f, this.y + this.height / 2f));
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.button_image);
	}

	public virtual void press()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
