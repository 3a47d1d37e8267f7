/*
 * Shows a losing banner that grows from 0.7 to full scale while fading in, then spawns the retry
 * and exit button prefabs. Start sends "del" to the objects named button_pause and
 * button_fullscreen2(Clone). It also adds one to the stored lose_count and cuts the stored score
 * by 5 percent.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class lose_text_s : MonoBehaviour
{
	public Texture2D button_image;

	[HideInInspector]
	public float width;

	[HideInInspector]
	public float height;

	[HideInInspector]
	public float x;

	[HideInInspector]
	public float y;

	private float scale;

	private float alpha;

	public Texture2D black;

	private float black_alpha;

	private int step;

	public GameObject button_try_again;

	public GameObject button_try_again_easy;

	private controller_s controller_s;

	private int get_score;

	public GameObject button_exit2;

	public GameObject new_games;

	public GameObject y8_logo;

	public GameObject id_logo;

	public lose_text_s()
	{
		this.scale = 0.7f;
	}

	public virtual void Start()
	{
		GameObject.Find("button_pause").SendMessage("del");
		GameObject.Find("button_fullscreen2(Clone)").SendMessage("del");
		this.x = Screen.width * 0.294000208f;
		this.y = Screen.height * 0.05f;
		this.width = Screen.width * 0.430000514f;
		this.height = Screen.height * 0.194f;
		this.controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
		if (RuntimeServices.EqualityOperator(PlayerPrefs.GetInt("lose_count"), string.Empty))
		{
			PlayerPrefs.SetInt("lose_count", 0);
		}
		PlayerPrefs.SetInt("lose_count", PlayerPrefs.GetInt("lose_count") + 1);
		this.get_score = PlayerPrefs.GetInt("score");
		// The result rounds up: 101 becomes ceil(95.95) = 96, and 1 stays 1.
		PlayerPrefs.SetInt("score", (int)Mathf.Ceil(this.get_score * 0.95f));
	}

	public virtual void FixedUpdate()
	{
		// This object is destroyed as soon as the number of objects tagged tag_block equals the
		// controller's barrier_count.
		if (GameObject.FindGameObjectsWithTag("tag_block").Length == this.controller_s.barrier_count)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		// alpha reaches 1 after 100 fixed steps, and scale reaches 1 after about 30.
		this.alpha += 0.01f;
		if (this.scale < 1f)
		{
			this.scale += 0.01f;
		}
		this.step++;
		// step keeps counting past 100, so the buttons are spawned only once.
		if (this.step == 100)
		{
			UnityEngine.Object.Instantiate(this.button_try_again, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
			UnityEngine.Object.Instantiate(this.button_exit2, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
		}
	}

	public virtual void OnGUI()
	{
		GUI.color = new Color(1, 1, 1, this.alpha);
		GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + this.width / 2f, this.y + this.height / 2f));
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.button_image);
		GUI.color = new Color(1, 1, 1, this.black_alpha);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.black);
	}
}
