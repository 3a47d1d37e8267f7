using UnityEngine;

/// <summary>
/// The paddle. Its x follows the mouse, or the first touch, across the field between the corners;
/// destruct leaves the controller's platform_end debris in its place.
/// </summary>
[System.Serializable]
public class platform_s : MonoBehaviour
{
    private GameObject corner_left;
    private GameObject corner_right;
    private controller_s controller_s;
    private float pointer_x;
    public void Start()
    {
        // The copy is created as platform(Clone); ball_s, bonus_s and controller_s find it by this
        // name, and the arrow only learns of it through set_platform.
        gameObject.name = "platform";
        corner_left = GameObject.Find("corner_left");
        corner_right = GameObject.Find("corner_right");
        controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
        GameObject.Find("arrow").SendMessage("set_platform");
    }
    /// <summary>
    /// Moved in the physics step, so the paddle stops while the game is paused. Screen x 0 maps to
    /// corner_left and Screen.width to corner_right.
    /// </summary>
    public void FixedUpdate()
    {
        pointer_x = Input.mousePosition.x;
        if (Input.touchCount > 0) pointer_x = Input.GetTouch(0).position.x;
        transform.position = new Vector3(corner_left.transform.position.x + (corner_right.transform.position.x - corner_left.transform.position.x) * pointer_x / Screen.width, transform.position.y, transform.position.z);
    }
    /// <summary>
    /// Sent by ball_s when the ball falls below -3.
    /// </summary>
    public void destruct()
    {
        GameObject.Instantiate(controller_s.platform_end, transform.position, transform.rotation);
        GameObject.Destroy(gameObject);
    }
}
