/*
 * Draws a fading-in button near the bottom-left corner and opens a web page in the system browser
 * when it is tapped or clicked. Update recomputes the rectangle from the screen size and hit-tests
 * touches and the mouse against it. FixedUpdate advances the fade, and OnGUI draws the texture
 * with the resulting alpha and hover scale.
 */
using UnityEngine;

[System.Serializable]
public class y8_logo_s : MonoBehaviour {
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
	private int step;
	private float alpha;

	public void Start () {
		x = Screen.width * 0.02f;
		y = Screen.height * 0.7759971f;
		width = Screen.width * 0.182f;
		height = Screen.height * 0.196f;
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
	public void FixedUpdate () {
		step++;
		// alpha stays at 0 for 30 fixed steps, then rises by 0.02 per step. The alpha < 1 check
		// stops the rise once it reaches about 1.
		if (step > 30 && alpha < 1)
			alpha += 0.02f;
	}
	public void Update () {
		x = Screen.width * 0.02f;
		y = Screen.height * 0.7759971f;
		width = Screen.width * 0.182f;
		height = Screen.height * 0.196f;
		mask_x = x;
		mask_y = y;
		mask_width = width;
		mask_height = height;
		if (time < 5)
			time++;
		if (time == 5) {
			mouse_x = Input.mousePosition.x;
			mouse_y = Screen.height - Input.mousePosition.y;
			// Touches are tested only after the first one begins, and when no finger is down the
			// scale resets to 1.
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					activate = 1;
				}
			} else {
				scale = 1;
			}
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
			// Mouse y is flipped to GUI coordinates before comparing. On a 600-pixel-high screen
			// the button spans GUI y 465.6 to 583.2, and the edges themselves do not count as
			// hits.
			if (!(Screen.height - Input.mousePosition.y <= y)) {
				if (!(Screen.height - Input.mousePosition.y >= y + height)) {
					if (!(Input.mousePosition.x <= x)) {
						if (!(Input.mousePosition.x >= x + width)) {
							scale = 1.05f;
							if (Input.GetMouseButton (0))
								scale = 1.1f;
							// touchCount == 0 keeps one tap from triggering press through both the
							// touch loop and this mouse check.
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
	public void OnGUI (){
		GUI.color = new Color(1, 1, 1, alpha);
		GUIUtility.ScaleAroundPivot (new Vector2 (scale, scale), new Vector2 (x + width / 2, y + height / 2));
		GUI.DrawTexture (new Rect (x, y, width, height), button_image);
	}
	public void press () {
		Application.OpenURL("http://www.y8.com");
	}
}
