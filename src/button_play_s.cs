/// <summary>
/// Turns a tap, a click or the Return key into loading the scene for the mission currently chosen
/// on the object named level_selecter, provided the level_clear value saved in PlayerPrefs has
/// unlocked that mission. A touch counts only as a short tap: it must begin and end inside the area
/// within 20 fixed steps and move less than a quarter of the button width. Once loading starts,
/// OnGUI covers the screen with a backdrop and a loading label; this component draws nothing else.
/// A call to was_open blocks press until the next FixedUpdate.
/// </summary>
[System.Serializable]
public class button_play_s : UnityEngine.MonoBehaviour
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
    /// <summary>
    /// Fixed steps since the last touch began inside the button; it is reset on Began and
    /// incremented in every FixedUpdate.
    /// </summary>
    private int touch_time;
    private float x_on_began;
    private float y_on_began;
    /// <summary>
    /// Highest unlocked mission, read once in Start; missions numbered above it cannot be launched.
    /// </summary>
    private float level_clear;
    private int loading;
    public UnityEngine.Texture2D back_image;
    public UnityEngine.Texture2D loading_text;
    private float loading_x;
    private float loading_y;
    private float loading_width;
    private float loading_height;
    /// <summary>
    /// Set to 1 by was_open and cleared in every FixedUpdate, so it blocks press only until the
    /// next fixed step.
    /// </summary>
    private int id_open;
    public button_play_s()
    {
        this.scale = 1;
    }
    public virtual void Start()
    {
        this.x = UnityEngine.Screen.width * 0.3400003F;
        this.y = UnityEngine.Screen.height * 0.2F;
        this.width = UnityEngine.Screen.width * 0.3120003F;
        this.height = UnityEngine.Screen.height * 0.5300003F;
        // The loading label sits in the bottom-right corner; on a 1000×500 screen it is 200×20
        // with its corner at 800, 480.
        this.loading_width = UnityEngine.Screen.width * 0.2F;
        this.loading_height = UnityEngine.Screen.height * 0.04F;
        this.loading_x = UnityEngine.Screen.width - this.loading_width;
        this.loading_y = UnityEngine.Screen.height - this.loading_height;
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
        // GetString returns an empty string for a missing key, so the first run stores 0, and only
        // missions numbered 0 or below pass the unlock test in press.
        if (UnityEngine.PlayerPrefs.GetString("level_clear") == string.Empty)
        {
            UnityEngine.PlayerPrefs.SetString("level_clear", "0");
        }
        this.level_clear = UnityScript.Lang.UnityBuiltins.parseFloat(UnityEngine.PlayerPrefs.GetString("level_clear"));
    }
    public virtual void FixedUpdate()
    {
        this.touch_time = this.touch_time + 1;
        this.id_open = 0;
    }
    public virtual void Update()
    {
        if (this.time < 5)
        {
            this.time = this.time + 1;
        }
        if (this.time == 5)
        {
            this.mouse_x = UnityEngine.Input.mousePosition.x;
            this.mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
            // Every touch is tested each frame; here no first touch is needed to enable the scan.
            this.i = 0;
            while (this.i < UnityEngine.Input.touchCount)
            {
                this.touch_x = UnityEngine.Input.GetTouch(this.i).position.x;
                this.touch_y = UnityEngine.Screen.height - UnityEngine.Input.GetTouch(this.i).position.y;
                if (!(this.touch_x <= this.mask_x) && !(this.touch_x >= this.mask_x + this.mask_width) && !(this.touch_y <= this.mask_y) && !(this.touch_y >= this.mask_y + this.mask_height))
                {
                    // Began records where the touch started and restarts the tap timer.
                    if (UnityEngine.Input.GetTouch(this.i).phase == UnityEngine.TouchPhase.Began)
                    {
                        this.touch_time = 0;
                        this.x_on_began = this.touch_x;
                        this.y_on_began = this.touch_y;
                    }
                    // An Ended phase within 20 fixed steps of Began counts as a tap; a longer hold
                    // does nothing.
                    if (UnityEngine.Input.GetTouch(this.i).phase == UnityEngine.TouchPhase.Ended && this.touch_time < 20)
                    {
                        // Both axes are compared with a quarter of the width; on a 1000-wide
                        // screen the width is about 312, so drift under 78 pixels still counts as
                        // a tap.
                        if (!(UnityEngine.Mathf.Abs(this.x_on_began - this.touch_x) >= this.width / 4))
                        {
                            if (!(UnityEngine.Mathf.Abs(this.y_on_began - this.touch_y) >= this.width / 4))
                            {
                                this.press();
                            }
                        }
                    }
                }
                this.i = this.i + 1;
            }
            // The mouse test uses the drawn rectangle rather than the mask, with y flipped because
            // the GUI measures from the top.
            if (!(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y <= this.y) && !(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y >= this.y + this.height) && !(UnityEngine.Input.mousePosition.x <= this.x) && !(UnityEngine.Input.mousePosition.x >= this.x + this.width))
            {
                this.scale = 1.05F;
                if (UnityEngine.Input.GetMouseButton(0))
                {
                    this.scale = 1.1F;
                }
                // A touch is also reported as a mouse press when it begins; the touch loop above
                // takes it, so a swipe does not launch.
                if (UnityEngine.Input.GetMouseButtonDown(0) && UnityEngine.Input.touchCount == 0)
                {
                    this.press();
                }
            }
            else
            {
                this.scale = 1;
            }
        }
        // Return launches regardless of the five-frame wait and the pointer position.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return))
        {
            this.press();
        }
    }
    public virtual void press()
    {
        // id_open is 1 only between a was_open call and the next FixedUpdate.
        if (this.id_open == 0)
        {
            // Looked up by name on each press; current_mission is the mission number to launch.
            level_selecter_s level_selecter = (UnityEngine.GameObject.Find("level_selecter").GetComponent("level_selecter_s") as level_selecter_s);
            // Launches only if current_mission is at most level_clear; with level_clear 3, mission
            // 4 does nothing.
            if (!(this.level_clear < level_selecter.current_mission))
            {
                // The flag is set before the load so that OnGUI shows the loading screen.
                this.loading = 1;
                // The scene name is the prefix followed by the number, so mission 3 loads scene3.
                UnityEngine.Application.LoadLevel("scene" + level_selecter.current_mission);
            }
        }
    }
    public virtual void OnGUI()
    {
        UnityEngine.GUI.depth = 0;
        // Nothing is drawn until press has accepted a mission.
        if (this.loading == 1)
        {
            UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.back_image);
            UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.loading_x, this.loading_y, this.loading_x + this.loading_width, this.loading_y + this.loading_height), this.loading_text);
        }
    }
    public virtual void was_open()
    {
        this.id_open = 1;
    }
}
