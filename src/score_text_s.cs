/*
 * Shows the saved score under an optional user name, drawing the text twice 4 pixels apart to make
 * a shadow.
 */
using UnityEngine;

[System.Serializable]
public class score_text_s : MonoBehaviour {
	public GUIStyle font;
	public GUIStyle font_shadow;
	private int score;
	private string add_name;
	private int login;

	public void Start () {
		score = PlayerPrefs.GetInt("score");
	}
	public void Update () {
		// Until was_login sets a nonzero value, the name is cleared every frame, which hides
		// anything set_username stored.
		if (login == 0)
			add_name = string.Empty;
	}
	public void OnGUI () {
		GUI.Label(new Rect(-11, 4, Screen.width, Screen.height), add_name + "\nScore: " + score, font_shadow);
		GUI.Label(new Rect(-15, 0, Screen.width, Screen.height), add_name + "\nScore: " + score, font);
	}
	public void set_username(string value)  {
      	add_name = value;
  	}
  	public void was_login(int value2)  {
      	login = value2;
  	}
}
