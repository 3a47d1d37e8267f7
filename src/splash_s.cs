/*
 * Sets the allow_autologin preference to 1 and loads the menu_base scene, drawing a black overlay
 * that starts fading in after 90 fixed steps.
 */
using UnityEngine;

[System.Serializable]
public class splash_s : MonoBehaviour {
		public Texture2D black;
		private float alpha;
		private int step;

		public void Start () {
			PlayerPrefs.SetInt ("allow_autologin", 1);
			Application.LoadLevel("menu_base");
		}
		public void FixedUpdate () {
			step++;
			if (step > 90)
				alpha += 0.05f;
		}
		public void OnGUI(){
			GUI.color = new Color(1,1,1,alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);
		}
}
