/*
 * Draws a button texture at a fixed fraction of the screen that fades in after a short delay.
 * Update keeps the rectangle matched to the screen size, FixedUpdate raises alpha, and OnGUI draws
 * with that alpha. scale is never changed here, so the pivot scaling stays at 1.
 */
using UnityEngine;

[System.Serializable]
public class new_games_s : MonoBehaviour {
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
		x = Screen.width * 0.03f;
		y = Screen.height * 0.7219978f;
		width = Screen.width * 0.168f;
		height = Screen.height * 0.05f;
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
		// On a 1000 by 600 screen this gives a 168 by 30 rectangle at (30, 433.2).
		x = Screen.width * 0.03f;
		y = Screen.height * 0.7219978f;
		width = Screen.width * 0.168f;
		height = Screen.height * 0.05f;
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
		// press only writes a marker line to the console.
		print("!!!!!!!!!!!!!!!!!!");
	}
}
