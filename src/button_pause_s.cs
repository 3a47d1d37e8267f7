/// <summary>
/// Shows a small button in the top-left corner that pauses the game. A touch, click or the P key
/// freezes time and spawns the menu and continue objects; once the controller's one_lose is 1, the
/// same input loads level_select instead. Input is read only while time runs at normal speed and
/// del has never been called. While paused, OnGUI lays a half-transparent black texture over the
/// whole screen until no_pause clears the flag. Calling del starts a fade in FixedUpdate that ends
/// when the button destroys its own GameObject.
/// </summary>
[System.Serializable]
public class button_pause_s : UnityEngine.MonoBehaviour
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
    private float scale;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    private int activate;
    public UnityEngine.Texture2D black;
    private float black_alpha;
    /// <summary>
    /// 1 while paused; press sets it, only no_pause clears it, and OnGUI reads it to draw the dim
    /// overlay.
    /// </summary>
    private int pause;
    public UnityEngine.GameObject button_continue;
    public UnityEngine.GameObject button_menu;
    /// <summary>
    /// Found in Start on the object named controller; press reads its one_lose flag.
    /// </summary>
    private controller_s controller_s;
    public UnityEngine.GameObject setting_set;
    /// <summary>
    /// Opacity of the button texture: 0.6 normally, 1 in frames where the mouse hovers, falling
    /// below zero after del.
    /// </summary>
    private float alpha;
    /// <summary>
    /// Zero until del is called; any positive value blocks input and starts the fade.
    /// </summary>
    private float del_time;
    public button_pause_s()
    {
        this.scale = 1;
    }
    public virtual void Start()
    {
        // Anchored at the top-left corner; on a 1000×500 screen the button is 110 wide and 92
        // tall.
        this.x = UnityEngine.Screen.width * 0F;
        this.y = UnityEngine.Screen.height * 0F;
        this.width = UnityEngine.Screen.width * 0.1099999F;
        this.height = UnityEngine.Screen.height * 0.184F;
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        if (this.mask_width != this.width)
        {
            this.mask_x -= (this.mask_width - this.width) / 2;
        }
        if (this.mask_height != this.height)
        {
            this.mask_y -= (this.mask_height - this.height) / 2;
        }
        this.controller_s = (UnityEngine.GameObject.Find("controller").GetComponent("controller_s") as controller_s);
    }
    public virtual void FixedUpdate()
    {
        // After del, alpha drops by 0.1 per fixed step; from 0.6 it falls below zero after about
        // seven steps, and the object destroys itself.
        if (!(this.del_time <= 0))
        {
            this.alpha -= 0.1F;
            if (!(this.alpha >= 0))
            {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
        else
        {
            // Resets the resting opacity on each fixed step, so a hover value of 1 set in Update
            // lasts only until the next fixed step.
            this.alpha = 0.6F;
        }
    }
    public virtual void Update()
    {
        this.x = UnityEngine.Screen.width * 0F;
        this.y = UnityEngine.Screen.height * 0F;
        this.width = UnityEngine.Screen.width * 0.1099999F;
        this.height = UnityEngine.Screen.height * 0.184F;
        // Here the touch mask is refreshed every frame together with the drawn rectangle.
        this.mask_x = this.x;
        this.mask_y = this.y;
        this.mask_width = this.width;
        this.mask_height = this.height;
        // Requiring timeScale 1 blocks input while paused, so the button cannot be pressed again
        // until time is restored; requiring del_time 0 blocks it during the fade.
        if (UnityEngine.Time.timeScale == 1 && this.del_time == 0)
        {
            // The P key is checked before the five-frame wait, so it works from the first frame.
            if (UnityEngine.Input.GetKeyDown("p"))
            {
                this.press();
            }
            if (this.time < 5)
            {
                this.time = this.time + 1;
            }
            if (this.time == 5)
            {
                this.mouse_x = UnityEngine.Input.mousePosition.x;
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
                        if (!(this.touch_x <= this.mask_x) && !(this.touch_x >= this.mask_x + this.mask_width) && !(this.touch_y <= this.mask_y) && !(this.touch_y >= this.mask_y + this.mask_height))
                        {
                            this.scale = 1.1F;
                            UnityEngine.MonoBehaviour.print("pressed");
                            if (UnityEngine.Input.GetTouch(this.i).phase == UnityEngine.TouchPhase.Began)
                            {
                                this.press();
                            }
                        }
                        this.i = this.i + 1;
                    }
                }
                if (!(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y <= this.y))
                {
                    if (!(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y >= this.y + this.height))
                    {
                        if (!(UnityEngine.Input.mousePosition.x <= this.x))
                        {
                            if (!(UnityEngine.Input.mousePosition.x >= this.x + this.width))
                            {
                                // Hovering makes the texture fully opaque for this frame.
                                this.alpha = 1;
                                this.scale = 1.05F;
                                if (UnityEngine.Input.GetMouseButton(0))
                                {
                                    this.scale = 1.1F;
                                }
                                // A touch device also reports a tap as a mouse press, which the
                                // touch loop above has already taken.
                                if (UnityEngine.Input.GetMouseButtonDown(0) && UnityEngine.Input.touchCount == 0)
                                {
                                    this.press();
                                }
                                // Returning keeps the hover or pressed scale; otherwise the reset
                                // below runs.
                                return;
                            }
                        }
                    }
                }
                this.scale = 1;
            }
        }
    }
    public virtual void OnGUI()
    {
        // With lower depths drawn on top, 400 places this under the level-complete banner at 200
        // and the stars at 300.
        UnityEngine.GUI.depth = 400;
        // The alpha in GUI.color tints the button texture drawn next.
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, this.alpha);
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(this.scale, this.scale), new UnityEngine.Vector2(this.x + this.width / 2, this.y + this.height / 2));
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.x, this.y, this.x + this.width, this.y + this.height), this.button_image);
        if (this.pause == 1)
        {
            // The overlay uses a fixed half opacity, independent of the button's own alpha.
            UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 0.5F);
            UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.black);
        }
    }
    public virtual void press()
    {
        // Update calls this only while timeScale is 1, so when one_lose is 1, level_select loads
        // with time running normally.
        if (this.controller_s.one_lose == 1)
        {
            UnityEngine.Application.LoadLevel("level_select");
        }
        else
        {
            this.pause = 1;
            // Time scale 0 also stops this button's own input in Update until something sets it
            // back to 1, as the menu button's press does.
            UnityEngine.Time.timeScale = 0;
            // Each call to press spawns a fresh pair of objects at the origin.
            UnityEngine.Object.Instantiate(this.button_menu, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
            UnityEngine.Object.Instantiate(this.button_continue, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
        }
    }
    /// <summary>
    /// Only clears the overlay flag; Time.timeScale is left unchanged.
    /// </summary>
    public virtual void no_pause()
    {
        this.pause = 0;
    }
    /// <summary>
    /// Adds one rather than setting a value, but any call makes del_time positive, which blocks
    /// input and starts the fade in FixedUpdate.
    /// </summary>
    public virtual void del()
    {
        this.del_time = this.del_time + 1;
    }
}
