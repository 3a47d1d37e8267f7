/// <summary>
/// Draws a texture button in the lower middle of the screen and, when it is tapped or clicked,
/// restores normal time flow and loads the level_select scene. Update and FixedUpdate recompute the
/// button rectangle from fractions of the screen size. Update turns touch and mouse input into a
/// draw scale and may call press. OnGUI draws the texture enlarged around its centre by that scale.
/// Input is ignored for the first five frames, and touches are scanned only after a first touch has
/// begun; the mouse test runs last, so it decides the final scale for the frame.
/// </summary>
[System.Serializable]
public class button_menu_s : UnityEngine.MonoBehaviour
{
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
    /// <summary>
    /// Draw scale for the texture: 1 at rest, 1.05 while the mouse hovers, 1.1 while the button is
    /// held or touched.
    /// </summary>
    private float scale;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    /// <summary>
    /// Counts Update calls up to 5 and then stays there, so input is handled only from the fifth
    /// frame on.
    /// </summary>
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    /// <summary>
    /// Set to 1 by the first touch that begins and never cleared, so from then on every touch is
    /// tested each frame.
    /// </summary>
    private int activate;
    public button_menu_s()
    {
        this.scale = 1;
    }
    public virtual void Start()
    {
        // On a 1000×500 screen the button spans x 268 to 740 and y 294 to 424, with y measured
        // from the top as the GUI does.
        this.x = UnityEngine.Screen.width * 0.2680002F;
        this.y = UnityEngine.Screen.height * 0.5879995F;
        this.width = UnityEngine.Screen.width * 0.4720006F;
        this.height = UnityEngine.Screen.height * 0.2600002F;
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        // This shift applies only if the mask size differs from the drawn size; it keeps the mask
        // centred, so a 120-wide mask over a 100-wide button starts 10 further left.
        if (this.mask_width != this.width)
        {
            this.mask_x -= (this.mask_width - this.width) / 2;
        }
        if (this.mask_height != this.height)
        {
            this.mask_y -= (this.mask_height - this.height) / 2;
        }
    }
    public virtual void Update()
    {
        // The drawn rectangle and the mouse test follow the current screen size each frame, while
        // the touch mask keeps the values set in Start.
        this.x = UnityEngine.Screen.width * 0.2680002F;
        this.y = UnityEngine.Screen.height * 0.5879995F;
        this.width = UnityEngine.Screen.width * 0.4720006F;
        this.height = UnityEngine.Screen.height * 0.2600002F;
        if (this.time < 5)
        {
            this.time = this.time + 1;
        }
        if (this.time == 5)
        {
            this.mouse_x = UnityEngine.Input.mousePosition.x;
            // Mouse y counts up from the bottom of the screen and GUI y counts down from the top,
            // so it is flipped to match the button rectangle.
            this.mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
            if (UnityEngine.Input.touchCount > 0)
            {
                if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
                {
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
                    this.touch_y = UnityEngine.Screen.height - UnityEngine.Input.GetTouch(this.i).position.y;
                    // Strict comparisons: a touch lying exactly on an edge of the mask counts as
                    // outside.
                    if (!(this.touch_x <= this.mask_x) && !(this.touch_x >= this.mask_x + this.mask_width) && !(this.touch_y <= this.mask_y) && !(this.touch_y >= this.mask_y + this.mask_height))
                    {
                        this.scale = 1.1F;
                        UnityEngine.MonoBehaviour.print("pressed");
                        // Only the frame in which a touch begins fires press; a held touch just
                        // keeps the enlarged scale.
                        if (UnityEngine.Input.GetTouch(this.i).phase == UnityEngine.TouchPhase.Began)
                        {
                            this.press();
                        }
                    }
                    this.i = this.i + 1;
                }
            }
            // This test runs after the touch scan, so when the mouse is outside, the reset to 1
            // below overrides a touch highlight from the same frame.
            if (!(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y <= this.y))
            {
                if (!(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y >= this.y + this.height))
                {
                    if (!(UnityEngine.Input.mousePosition.x <= this.x))
                    {
                        if (!(UnityEngine.Input.mousePosition.x >= this.x + this.width))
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
                            // Returning skips the reset below, so the hover or pressed scale is
                            // kept for drawing.
                            return;
                        }
                    }
                }
            }
            this.scale = 1;
        }
    }
    public virtual void FixedUpdate()
    {
        this.x = UnityEngine.Screen.width * 0.2680002F;
        this.y = UnityEngine.Screen.height * 0.5879995F;
        this.width = UnityEngine.Screen.width * 0.4720006F;
        this.height = UnityEngine.Screen.height * 0.2600002F;
    }
    public virtual void OnGUI()
    {
        // Lower GUI depth values draw over higher ones.
        UnityEngine.GUI.depth = 0;
        // Scales the GUI matrix about the button's centre, so the enlarged texture grows evenly on
        // all sides.
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(this.scale, this.scale), new UnityEngine.Vector2(this.x + this.width / 2, this.y + this.height / 2));
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.x, this.y, this.x + this.width, this.y + this.height), this.button_image);
    }
    public virtual void press()
    {
        // Time scale is restored first because the pause button sets it to 0, and the value
        // carries over into the loaded scene.
        UnityEngine.Time.timeScale = 1;
        UnityEngine.Application.LoadLevel("level_select");
    }
}
