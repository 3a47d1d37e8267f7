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
		// The platform is only found through set_platform, so until that is called the marker
		// stays wherever it is.
		if (this.platform as UnityEngine.Object != null) {
			// With the camera at height 2 or lower the marker is parked at (-100, -100), out of
			// view; above that it sits one unit below the camera, at the platform's x.
			if (!(this.my_camera.transform.position.y <= 2)) {
				float y = this.my_camera.transform.position.y - 1;
				UnityEngine.Vector3 vector = this.transform.position;
				vector.y = y;
				this.transform.position = vector;
				float x = this.platform.transform.position.x;
				UnityEngine.Vector3 vector2 = this.transform.position;
				vector2.x = x;
				this.transform.position = vector2;
			} else {
				int num = -100;
				UnityEngine.Vector3 vector3 = this.transform.position;
				vector3.y = (float)num;
				this.transform.position = vector3;
				int num2 = -100;
				UnityEngine.Vector3 vector4 = this.transform.position;
				vector4.x = (float)num2;
				this.transform.position = vector4;
			}
		}
	}

	public virtual void set_platform () {
		this.platform = UnityEngine.GameObject.Find("platform");
	}

	public virtual void Main () {}
	
}
