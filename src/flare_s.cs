/*
 * Destroys its object on the 101st fixed step after it starts counting.
 */
using System;

[Serializable]
public class flare_s : UnityEngine.MonoBehaviour
{
	private int step;

	public flare_s () {}

	public virtual void Start () {}

	public virtual void FixedUpdate () {
		this.step++;
		if (this.step > 100) {
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
