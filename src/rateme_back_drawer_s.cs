/*
 * Fills the screen with a dimmed background image and draws a three-line request to rate the game,
 * with a shadow copy offset by two pixels.
 */
using System;
using UnityEngine;

[Serializable]
public class rateme_back_drawer_s : MonoBehaviour
{
	public Texture2D image;

	public GUIStyle font;

	public GUIStyle font2;

	public rateme_back_drawer_s()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// The 0.6 grey tint darkens the image, and the shadow label is drawn first so the main
		// label covers it.
		GUI.color = new Color(0.6f, 0.6f, 0.6f, 1);
		GUI.depth = 10;
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.image);
		GUI.color = new Color(1, 1, 1, 1);
		GUI.Label(new Rect(2f, Screen.height * 0.2f + 2, Screen.width, Screen.height), "Please, rate the game on\n google market.\n Thank You!", this.font2);
		GUI.Label(new Rect(0f, Screen.height * 0.2f, Screen.width, Screen.height), "Please, rate the game on\n google market.\n Thank You!", this.font);
	}
}
