/*
 * Shows a logo centred on a fully black screen and, on start, sets the allow_autologin preference
 * to 1. The rectangle is computed only once in Start, so it does not follow later screen size
 * changes.
 */
using UnityEngine;

[System.Serializable]
public class splash_logo_s : MonoBehaviour {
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

	public Texture2D black;
	public void Start () {
		// On a 1000 by 600 screen the logo is 364 by 216 at (314, 160.8).
		x = Screen.width * 0.3140003f;
		y = Screen.height * 0.2680002f;
		width = Screen.width * 0.3640004f;
		height = Screen.height * 0.3600004f;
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
		PlayerPrefs.SetInt ("allow_autologin", 1);
	}
	public void OnGUI (){
		// The black texture is drawn first to cover the whole screen, and the logo is then drawn
		// over it.
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), black);
		GUI.DrawTexture (new Rect (x, y, width, height), button_image);
	}
}
