/// <summary>
/// Draws a button near the bottom-left corner that loads the menu_base scene when tapped or
/// clicked. It follows the same pattern as the menu button: geometry from screen fractions, a
/// five-frame wait before input, a touch scan once a first touch has begun, then a mouse test that
/// settles the draw scale used by OnGUI.
/// </summary>
[System.Serializable]
public class button_return_s : UnityEngine.MonoBehaviour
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
    public button_return_s()
    {
        this.scale = 1;
    }
    public virtual void Start()
    {
        // On a 1000×500 screen the button is 220×102 with its top-left at 18, 390, so its bottom
        // edge lies at 492.
        this.x = UnityEngine.Screen.width * 0.018F;
        this.y = UnityEngine.Screen.height * 0.7799971F;
        this.width = UnityEngine.Screen.width * 0.22F;
        this.height = UnityEngine.Screen.height * 0.2040001F;
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        // The mask starts equal to the drawn size, so these shifts act only if the two differ.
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
        // Only the drawn rectangle and the mouse test track the screen size each frame; the touch
        // mask keeps its Start values.
        this.x = UnityEngine.Screen.width * 0.018F;
        this.y = UnityEngine.Screen.height * 0.7799971F;
        this.width = UnityEngine.Screen.width * 0.22F;
        this.height = UnityEngine.Screen.height * 0.2040001F;
        if (this.time < 5)
        {
            this.time = this.time + 1;
        }
        if (this.time == 5)
        {
            this.mouse_x = UnityEngine.Input.mousePosition.x;
            this.mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
            // Any touch leaves the scale as it is; with no touches it returns to 1, and the mouse
            // test below can raise it again.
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
            // activate stays 1 after the first touch that begins, so from then on every touch is
            // tested each frame.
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
                        // A touch held inside enlarges the button, but only the frame in which it
                        // begins loads the menu.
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
                            this.scale = 1.05F;
                            if (UnityEngine.Input.GetMouseButton(0))
                            {
                                this.scale = 1.1F;
                            }
                            if (UnityEngine.Input.GetMouseButtonDown(0))
                            {
                                this.press();
                            }
                            return;
                        }
                    }
                }
            }
            // Reached when the mouse is outside the button, undoing any touch highlight set above.
            this.scale = 1;
        }
    }
    public virtual void OnGUI()
    {
        // At scale 1.1 the 220-wide button draws 242 wide, keeping the same centre.
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(this.scale, this.scale), new UnityEngine.Vector2(this.x + this.width / 2, this.y + this.height / 2));
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.x, this.y, this.x + this.width, this.y + this.height), this.button_image);
    }
    public virtual void press()
    {
        // Unlike the menu button's press, this leaves Time.timeScale as it is.
        UnityEngine.Application.LoadLevel("menu_base");
    }
}
