/*
 * Draws a music on/off button sized from the screen and toggles background music when it is tapped
 * or clicked. Update recomputes the rectangle each frame and hit-tests touches and the mouse
 * against it. OnGUI draws the texture at the scale Update chose, and press flips the saved flag
 * and starts or stops the music.
 */
using UnityEngine;

[System.Serializable]
public class button_setting_music_s : MonoBehaviour {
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

	/// <summary>
	/// Counts Update calls up to 5 and then stays there, so input is ignored for the first five
	/// frames only.
	/// </summary>
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;
	private int value;

	public void Start () {
		x = Screen.width * 0.3680004f;
		y = Screen.height * 0.29920033f;
		width = Screen.width * 0.2840002f;
		height = Screen.height * 0.168f;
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
		// The flag is saved as a string and parsed here; 0 means off, and any other value counts
		// as on.
		value = (int)UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));
	}
	public void FixedUpdate () {
	}
	public void Update () {
		x = Screen.width * 0.3680004f;
		y = Screen.height * 0.29920033f;
		width = Screen.width * 0.2840002f;
		height = Screen.height * 0.168f;
		mask_x = x;
		mask_y = y;
		mask_width = width;
		mask_height = height;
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
					// Touch and mouse y count from the bottom while GUI rectangles count from the
					// top, so y is flipped; on a 600-pixel-high screen a touch at y=500 becomes
					// 100.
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
							// The touchCount check keeps a tap that also reports as a mouse click
							// from calling press a second time.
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
		GUI.depth = -100;
		// Scaling around the rectangle's centre spreads the 1.05 or 1.1 growth evenly on all sides
		// instead of from the top-left corner.
		GUIUtility.ScaleAroundPivot (new Vector2 (scale, scale), new Vector2 (x + width / 2, y + height / 2));
		GUI.DrawTexture (new Rect (x, y, width, height), button_image);
	}
	public void press () {
		// In the menu scene the music comes from the back_drawer AudioSource; in any other scene
		// it comes from controller, which is also told the new state through set_mus_enabled.
		if (Application.loadedLevelName == "menu_base") {
			if (value == 0) {
				value = 1;
				PlayerPrefs.SetString("music", "1");
				GameObject.Find("back_drawer").GetComponent<AudioSource>().Play();
			}else{
				value = 0;
				PlayerPrefs.SetString("music", "0");
				GameObject.Find("back_drawer").GetComponent<AudioSource>().Stop();
			}
		}else{
			if (value == 0) {
				value = 1;
				PlayerPrefs.SetString("music", "1");
				GameObject.Find("controller").GetComponent<AudioSource>().Play();
				GameObject.Find("controller").SendMessage("set_mus_enabled", 1);
			}else{
				value = 0;
				PlayerPrefs.SetString("music", "0");
				GameObject.Find("controller").GetComponent<AudioSource>().Stop();
				GameObject.Find("controller").SendMessage("set_mus_enabled", 0);
			}
		}
	}
}
