/*
 * Draws a button in the lower right of the screen that loads the level_select scene when tapped,
 * or when clicked in the Windows player or editor. Start fixes its rectangle, and Update hit-tests
 * touches and the mouse to set a hover or press scale. OnGUI then draws the texture scaled about
 * its centre.
 */
using System;
using UnityEngine;

[Serializable]
public class rateme_continue_s : MonoBehaviour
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

	public rateme_continue_s()
	{
		this.scale = 1f;
	}

	public virtual void Start()
	{
		// On 1280x720 the button is about 346x124 pixels at (906, 570), reaching 1252 across and
		// 694 down.
		this.x = Screen.width * 0.707998037f;
		this.y = Screen.height * 0.791996956f;
		this.width = Screen.width * 0.27000016f;
		this.height = Screen.height * 0.172f;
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

	public virtual void Update()
	{
		// Input is skipped for the first four Update calls; time then stays at 5.
		if (this.time < 5)
		{
			this.time++;
		}
		if (this.time == 5)
		{
			this.mouse_x = Input.mousePosition.x;
			this.mouse_y = Screen.height - Input.mousePosition.y;
			// With no touches the scale returns to 1, while activate latches once a touch begins
			// and is never cleared.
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
									// Only a touch in its Began phase presses, so a finger held on
									// the button does not call press again each frame.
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
			// The mouse is checked only in the Windows player and editor; on other platforms,
			// touches alone set the scale.
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
			{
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
								// A hit returns before the reset to 1 below, which keeps the hover
								// or press scale for this frame.
								return;
							}
						}
					}
				}
				this.scale = 1f;
			}
		}
	}

	public virtual void OnGUI()
	{
		GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + this.width / 2f, this.y + this.height / 2f));
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.button_image);
	}

	public virtual void press()
	{
		Application.LoadLevel("level_select");
	}
}
