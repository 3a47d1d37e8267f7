/// <summary>
/// Start button shown with each new ball. Pressing it launches the waiting ball through push.
/// </summary>
[System.Serializable]
public class button_ball_start_s : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The button's picture; Scenes.Add gives it a placeholder named after the object and field.
    /// </summary>
    public UnityEngine.Texture2D button_image;
    [UnityEngine.HideInInspector]
    public float touch_x;
    [UnityEngine.HideInInspector]
    public float touch_y;
    [UnityEngine.HideInInspector]
    public float width;
    [UnityEngine.HideInInspector]
    public float height;
    [UnityEngine.HideInInspector]
    public float mask_width;
    [UnityEngine.HideInInspector]
    public float mask_height;
    [UnityEngine.HideInInspector]
    public float x;
    [UnityEngine.HideInInspector]
    public float y;
    [UnityEngine.HideInInspector]
    public float mask_x;
    [UnityEngine.HideInInspector]
    public float mask_y;
    private float scale;
    private int time;
    private int i;
    private int activate;
    public button_ball_start_s()
    {
        // The button stays full size until the pointer hovers over it or presses it.
        this.scale = 1;
    }
    public virtual void Start()
    {
        // Centred, above the pause menu button, which stays after a continue.
        this.x = UnityEngine.Screen.width * 0.35F;
        // On a 1000 by 600 screen this gives the rect x 350 to 650, y 210 to 330.
        this.y = UnityEngine.Screen.height * 0.35F;
        this.width = UnityEngine.Screen.width * 0.3F;
        this.height = UnityEngine.Screen.height * 0.2F;
        // The touch area is copied only once, here. It keeps the first screen size while the drawn
        // rect follows any resize.
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
    }
    public virtual void Update()
    {
        // Recomputed each frame so the drawn rect and the mouse test follow the screen size.
        this.x = UnityEngine.Screen.width * 0.35F;
        this.y = UnityEngine.Screen.height * 0.35F;
        this.width = UnityEngine.Screen.width * 0.3F;
        this.height = UnityEngine.Screen.height * 0.2F;
        // A five-frame delay after spawning, as on the other buttons.
        if (this.time < 5)
        {
            this.time = this.time + 1;
        }
        // time stops at 5, so from the sixth frame on, input is checked every frame.
        if (this.time == 5)
        {
            if (UnityEngine.Input.touchCount > 0)
            {
                if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
                {
                    // Once any touch begins, activate stays 1 for good, and every later frame
                    // tests all touches against the area.
                    this.activate = 1;
                }
            }
            else
            {
                this.scale = 1;
            }
            if (this.activate == 1)
            {
                this.i = 0;
                while (this.i < UnityEngine.Input.touchCount)
                {
                    this.touch_x = UnityEngine.Input.GetTouch(this.i).position.x;
                    // Touch positions count y from the bottom; flipping y matches the GUI rect,
                    // which counts from the top.
                    this.touch_y = UnityEngine.Screen.height - UnityEngine.Input.GetTouch(this.i).position.y;
                    // The edges themselves count as outside: a touch at exactly mask_x does not
                    // hit.
                    if (!(this.touch_x <= this.mask_x) && !(this.touch_x >= this.mask_x + this.mask_width) && !(this.touch_y <= this.mask_y) && !(this.touch_y >= this.mask_y + this.mask_height))
                    {
                        this.scale = 1.1F;
                        if (UnityEngine.Input.GetTouch(this.i).phase == UnityEngine.TouchPhase.Began)
                        {
                            this.press();
                        }
                    }
                    this.i = this.i + 1;
                }
            }
            // The mouse is tested against the current rect, not the mask. Hovering grows the
            // button to 1.05 and holding the button down grows it to 1.1. The frame the button
            // goes down launches the ball.
            if (!(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y <= this.y) && !(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y >= this.y + this.height) && !(UnityEngine.Input.mousePosition.x <= this.x) && !(UnityEngine.Input.mousePosition.x >= this.x + this.width))
            {
                this.scale = 1.05F;
                if (UnityEngine.Input.GetMouseButton(0))
                {
                    this.scale = 1.1F;
                }
                if (UnityEngine.Input.GetMouseButtonDown(0))
                {
                    this.press();
                }
                // Returning keeps the hover scale. Falling through resets the scale to 1, which
                // also undoes a 1.1 set by a touch inside the area this frame.
                return;
            }
            this.scale = 1;
        }
    }
    public virtual void OnGUI()
    {
        // Scales around the rect's centre, so at 1.1 a 300-wide button draws 330 wide, 15 more on
        // each side.
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(this.scale, this.scale), new UnityEngine.Vector2(this.x + this.width / 2, this.y + this.height / 2));
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.x, this.y, this.x + this.width, this.y + this.height), this.button_image);
    }
    /// <summary>
    /// ball_s waits with speed 0 until push.
    /// </summary>
    public virtual void press()
    {
        // The spawned ball is the copy that Instantiate names "ball(Clone)". push ends its wait,
        // and then the button removes itself.
        UnityEngine.GameObject.Find("ball(Clone)").SendMessage("push");
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
