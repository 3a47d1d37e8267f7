/*
 * Keeps this object at the x of the object named "platform" and one unit below the camera. While
 * the camera sits at or below height 2, it parks the object at -100 on x and y instead. It does
 * nothing until set_platform has looked the platform up.
 */
using System;

[Serializable]
public class arrow_s : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject my_camera;
	private UnityEngine.GameObject platform;

	public arrow_s () {}

	public virtual void Start () {
		this.my_camera = UnityEngine.GameObject.Find("camera");
	}

	public virtual void FixedUpdate () {
		if (this.platform != null) {
			if (!(this.my_camera.transform.position.y <= 2)) {
				this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.my_camera.transform.position.y - 1, this.transform.position.z);
				this.transform.position = new UnityEngine.Vector3(this.platform.transform.position.x, this.transform.position.y, this.transform.position.z);
			} else {
				this.transform.position = new UnityEngine.Vector3(this.transform.position.x, -100, this.transform.position.z);
				this.transform.position = new UnityEngine.Vector3(-100, this.transform.position.y, this.transform.position.z);
			}
		}
	}

	public virtual void set_platform () {
		this.platform = UnityEngine.GameObject.Find("platform");
	}
}
