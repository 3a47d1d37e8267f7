/*
 * Draws a fading-in button near the right edge of the screen and, when it is tapped or clicked,
 * asks the id_plugin object to run LeaderboardExampleCode. Update resizes the rectangle and
 * hit-tests input against it, and FixedUpdate advances the fade. OnGUI draws the texture with the
 * alpha and scale those two methods leave behind.
 */
using UnityEngine;

[System.Serializable]
public class highscore_s : MonoBehaviour {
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
	private float scale = 1;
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
	private int step;

	public void Start () {
		x = Screen.width * 0.7799971f;
		y = Screen.height * 0.6779984f;
		width = Screen.width * 0.208f;
		height = Screen.height * 0.1359999f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (mask_width != width) {
			mask_x -= (mask_width - width) / 2;
		}
		if (mask_height != height) {
			mask_y -= (mask_height - height) / 2;
		}
	}
	public void Update () {
		// Position, size and touch mask are recomputed every frame so the button follows screen
		// size changes.
		x = Screen.width * 0.7799971f;
		y = Screen.height * 0.6779984f;
		width = Screen.width * 0.208f;
		height = Screen.height * 0.1359999f;
		mask_x = x;
		mask_y = y;
		mask_width = width;
		mask_height = height;
		if (time < 5)
			time++;
		// Input is ignored until Update has run five times; after that, time stays at 5 and this
		// block runs every frame.
		if (time == 5) {
			mouse_x = Input.mousePosition.x;
			mouse_y = Screen.height - Input.mousePosition.y;
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					activate = 1;
				}
			} else {
				scale = 1;
			}
			// activate latches to 1 on the first frame a touch begins, so the touch hit-tests are
			// skipped until the screen has been touched once.
			if (activate == 1) {
				for (i = 0; i < Input.touchCount; i++) {
					touch_x = Input.GetTouch (i).position.x;
					touch_y = Screen.height - Input.GetTouch (i).position.y;
					if (!(touch_x <= mask_x)) {
						if (!(touch_x >= mask_x + mask_width)) {
							if (!(touch_y <= mask_y)) {
								if (!(touch_y >= mask_y + mask_height)) {
									scale = 1.1f;
									print ("pressed");
									if (Input.GetTouch (i).phase == TouchPhase.Began)
										press ();
								}
							}
						}
					}
				}
			}
			// Hovering the mouse gives scale 1.05 and holding the button gives 1.1. The early
			// return keeps that scale, while a miss falls through and resets it to 1.
			if (!(Screen.height - Input.mousePosition.y <= y)) {
				if (!(Screen.height - Input.mousePosition.y >= y + height)) {
					if (!(Input.mousePosition.x <= x)) {
						if (!(Input.mousePosition.x >= x + width)) {
							scale = 1.05f;
							if (Input.GetMouseButton (0))
								scale = 1.1f;
							if (Input.GetMouseButtonDown (0) && Input.touchCount == 0) {
								press ();
							}
							return;
						}
					}
				}
			}
			scale = 1;
		}
	}
	public void FixedUpdate () {
		step++;
		if (step > 30 && alpha < 1)
			alpha += 0.02f;
	}
	public void OnGUI (){
		GUI.color = new Color(1, 1, 1, alpha);
		GUIUtility.ScaleAroundPivot (new Vector2 (scale, scale), new Vector2 (x + width / 2, y + height / 2));
		GUI.DrawTexture (new Rect (x, y, width, height), button_image);
	}
	public void press () {
		// SendMessage calls the method by name on the components of the object found.
		GameObject.Find ("id_plugin").SendMessage ("LeaderboardExampleCode");
	}
}
