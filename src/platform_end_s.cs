/*
 * Breaks a platform apart: each child gets a random sideways drift and lift, and about half of the
 * children get a flare that follows them. Each fixed step the children spin and move while a
 * shared fall speed grows. The whole object is destroyed on step 100.
 */
using System;

[Serializable]
public class platform_end_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject flare;
	public UnityEngine.GameObject exp;
	private UnityEngine.Component[] my_children;
	private float[] all_move;
	private float[] all_up;
	private UnityEngine.GameObject[] all_flare;
	private float grave;
	private int i;
	private int step;
	public UnityEngine.GameObject platform_exp;

	public platform_end_s () {
		// Each array has one slot per transform index from Start, 35 slots in all.
		this.all_move = new float[35];
		this.all_up = new float[35];
		this.all_flare = new UnityEngine.GameObject[35];
	}

	public virtual void Start () {
		this.gameObject.name = "platform_end";
		int index = 0;
		while (index < this.all_move.Length) {
			this.all_move[index] = -0.025f;
			// Drift per step falls between -0.025 and 0.025.
			this.all_move[index] = this.all_move[index] + UnityEngine.Random.value * 0.05f;
			index++;
		}
		index = 0;
		while (index < this.all_up.Length) {
			// Lift per step falls between 0.06 and 0.16.
			this.all_up[index] = (0.6f + UnityEngine.Random.value) / 10;
			index++;
		}
		this.my_children = this.gameObject.GetComponentsInChildren(typeof(UnityEngine.Transform));
		this.i = 0;
		while (this.i < this.my_children.Length) {
			// Index 0 is skipped, and each other transform gets a flare with even odds.
			if (!(UnityEngine.Random.value <= 0.5f) && this.i != 0) {
				this.all_flare[this.i] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.flare, this.my_children[this.i].transform.position, this.my_children[this.i].transform.rotation);
			}
			this.i++;
		}
		UnityEngine.Object.Instantiate(this.platform_exp, this.transform.position, UnityEngine.Quaternion.Euler(0, 0, 0));
	}

	public virtual void FixedUpdate () {
		this.step++;
		if (this.step == 100) {
			UnityEngine.Object.Destroy(this.gameObject);
		}
		// Net rise per step is lift minus grave: with a lift of 0.1, the piece stops rising after
		// 20 steps and falls faster from then on.
		this.grave = this.grave + 0.005f;
		this.i = 0;
		while (this.i < this.my_children.Length) {
			// The root, renamed in Start, is left in place.
			if (this.my_children[this.i].gameObject.name != "platform_end") {
				this.my_children[this.i].transform.Rotate(5, 5, 5);
				this.my_children[this.i].transform.position = new UnityEngine.Vector3(this.my_children[this.i].transform.position.x, this.my_children[this.i].transform.position.y - this.grave, this.my_children[this.i].transform.position.z);
				this.my_children[this.i].transform.position = new UnityEngine.Vector3(this.my_children[this.i].transform.position.x, this.my_children[this.i].transform.position.y + this.all_up[this.i], this.my_children[this.i].transform.position.z);
				this.my_children[this.i].transform.position = new UnityEngine.Vector3(this.my_children[this.i].transform.position.x + this.all_move[this.i], this.my_children[this.i].transform.position.y, this.my_children[this.i].transform.position.z);
				if (this.all_flare[this.i] != null) {
					this.all_flare[this.i].transform.position = this.my_children[this.i].transform.position;
				}
			}
			this.i++;
		}
	}
}
