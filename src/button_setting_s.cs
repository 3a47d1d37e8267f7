/*
 * Draws a fading-in settings button centred near the bottom of the screen and opens or closes a
 * settings panel when it is tapped or clicked. FixedUpdate keeps the rectangle matched to the
 * screen and advances the fade. Update hit-tests touches and the mouse against that rectangle.
 * OnGUI draws it with the current alpha and scale, and press creates or destroys the panel.
 */
using UnityEngine;

[System.Serializable]
public class button_setting_s : MonoBehaviour {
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

	public GameObject setting_set;
	private float alpha;
	private int step;

	public void Start () {
		// Screen.width / 2 is integer division, so on a 1001-pixel-wide screen the centre is 500,
		// the width is about 102.1, and x is about 448.95.
		x = Screen.width / 2 - Screen.width * 0.1019999f / 2;
		y = Screen.height * 0.8159966f;
		width = Screen.width * 0.1019999f;
		height = Screen.height * 0.18f;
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
		y = Screen.height * 0.8159966f;
		width = Screen.width * 0.1019999f;
		height = Screen.height * 0.18f;
		x = Screen.width / 2 - width / 2;
		mask_x = x;
		mask_y = y;
		mask_width = width;
		mask_height = height;
		// alpha starts at 0 and stays there for the first 30 fixed steps, then rises by 0.02 per
		// step, reaching about 1 after 50 more steps.
		step++;
		if (step > 30 && alpha < 1)
			alpha += 0.02f;
	}
	public void Update () {
		if (time < 5)
			time++;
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
	public void OnGUI (){
		GUI.color = new Color(1, 1, 1, alpha);
		GUIUtility.ScaleAroundPivot (new Vector2 (scale, scale), new Vector2 (x + width / 2, y + height / 2));
		GUI.DrawTexture (new Rect (x, y, width, height), button_image);
	}
	public void press () {
		// If nothing tagged tag_setting exists, a new setting_set copy is made at the origin.
		// Otherwise the object with Unity's (Clone) name suffix is destroyed, so presses alternate
		// between opening and closing the panel.
		if (GameObject.FindGameObjectsWithTag("tag_setting").Length == 0)
			Instantiate (setting_set, Vector3.zero, Quaternion.Euler(0,0,0));
		else{
			Destroy(GameObject.Find("setting_set(Clone)"));
		}
	}
}
