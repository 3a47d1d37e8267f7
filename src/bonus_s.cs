using UnityEngine;

/// <summary>
/// A falling bonus dropped by a broken block. Caught on the paddle, it hands its kind to the
/// controller, which ball_s reads: 2 fire, 3 wide catch, 5 bomb, 7 slow, 8 fast.
/// </summary>
[System.Serializable]
public class bonus_s : MonoBehaviour
{
    private int kind;
    private controller_s controller_s;
    private GameObject platform;
    public void Start()
    {
        int[] all_kinds = new int[] { 2, 3, 5, 7, 8 };
        kind = all_kinds[(int)(UnityEngine.Random.value * 5) % 5];
        controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
    }
    public void FixedUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y - 0.05f, transform.position.z);
        platform = GameObject.Find("platform");
        // Caught in the paddle band, 0 < y < 0.4, within 0.6 of the paddle's x. The 500 steps
        // outlast the 300 of bonus 5's countdown.
        if (platform != null && Mathf.Abs(platform.transform.position.x - transform.position.x) < 0.6f && transform.position.y > 0 && transform.position.y < 0.4f)
        {
            controller_s.bonus_index = kind;
            controller_s.bonus_time = 500;
            GameObject.Destroy(gameObject);
        }
        if (transform.position.y < -3) GameObject.Destroy(gameObject);
    }
}
