/// <summary>
/// Runs the level-complete sequence. Start plays a sound when music is on, rates the level with one
/// to three stars from the controller's life_down count, spawns an effect near the camera and the
/// star animation, and passes the star count on. FixedUpdate grows and fades in a banner, darkens
/// the screen after step 270, and at step 350 saves the score, the star rating and unlock progress
/// to PlayerPrefs before loading level_select. curr_level comes from set_level, while next_level
/// comes from the controller.
/// </summary>
[System.Serializable]
public class level_completed_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D button_image;
    [UnityEngine.HideInInspector]
    public float width;
    [UnityEngine.HideInInspector]
    public float height;
    [UnityEngine.HideInInspector]
    public float x;
    [UnityEngine.HideInInspector]
    public float y;
    private float alpha;
    private float scale;
    public UnityEngine.GameObject final_exp;
    public UnityEngine.GameObject completed_star;
    public UnityEngine.Texture2D black;
    /// <summary>
    /// Opacity of the black overlay; it rises 0.03 per fixed step after step 270, reaching about
    /// 2.4 by step 350.
    /// </summary>
    private float black_alpha;
    private int step;
    private int curr_level;
    private int star_count;
    private controller_s controller_s;
    private UnityEngine.GameObject my_camera;
    private int next_level;
    public UnityEngine.GameObject sound_complete;
    private float mus_enabled;
    private int score;
    public level_completed_s()
    {
        // The banner starts at half size and grows to full size in FixedUpdate.
        this.scale = 0.5F;
    }
    public virtual void Start()
    {
        this.mus_enabled = UnityScript.Lang.UnityBuiltins.parseFloat(UnityEngine.PlayerPrefs.GetString("music"));
        if (this.mus_enabled == 1)
        {
            UnityEngine.Object.Instantiate(this.sound_complete, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
        }
        this.controller_s = (UnityEngine.GameObject.Find("controller").GetComponent("controller_s") as controller_s);
        // next_level is capped at 19, so finishing level 19 records 19 again rather than 20.
        this.next_level = this.controller_s.curr_level + 1;
        if (this.next_level == 20)
        {
            this.next_level = 19;
        }
        UnityEngine.MonoBehaviour.print(this.next_level);
        // A life_down of 0 gives three stars, 1 gives two and anything above 1 gives one; a
        // negative value leaves star_count at 0.
        if (this.controller_s.life_down == 0)
        {
            this.star_count = 3;
        }
        if (this.controller_s.life_down == 1)
        {
            this.star_count = 2;
        }
        if (this.controller_s.life_down > 1)
        {
            this.star_count = 1;
        }
        this.x = UnityEngine.Screen.width * 0.09199996F;
        this.y = UnityEngine.Screen.height * 0.18F;
        this.width = UnityEngine.Screen.width * 0.8259965F;
        this.height = UnityEngine.Screen.height * 0.1299999F;
        this.my_camera = UnityEngine.GameObject.Find("camera");
        // The effect spawns one unit right of and above the camera position with the prefab's own
        // rotation; the star animation is spawned next and receives the count by SendMessage.
        UnityEngine.Object.Instantiate(this.final_exp, this.my_camera.transform.position + new UnityEngine.Vector3(1, 1, 0), this.final_exp.transform.rotation);
        (UnityEngine.Object.Instantiate(this.completed_star, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject).SendMessage("set_count", this.star_count);
    }
    public virtual void FixedUpdate()
    {
        // Both values grow 0.01 per fixed step: scale reaches 1 after about 50 steps and alpha
        // after about 100.
        if (!(this.scale >= 1))
        {
            this.scale = this.scale + 0.01F;
        }
        if (!(this.alpha >= 1))
        {
            this.alpha = this.alpha + 0.01F;
        }
        this.step = this.step + 1;
        if (this.step > 270)
        {
            this.black_alpha = this.black_alpha + 0.03F;
        }
        // Runs once, at step 350, after 80 steps of darkening.
        if (this.step == 350)
        {
            // Adds 200 for each level counted from one plus 50 per star, so curr_level 4 with two
            // stars adds 1000 + 100 = 1100 to the saved total.
            this.score = this.score + (this.curr_level + 1) * 200;
            this.score = this.score + 50 * this.star_count;
            int old_score = UnityEngine.PlayerPrefs.GetInt("score");
            UnityEngine.PlayerPrefs.SetInt("score", old_score + this.score);
            // The rating is saved under a key built from curr_level, such as star_level4.
            UnityEngine.PlayerPrefs.SetString("star_level" + this.curr_level, this.star_count.ToString());
            float level_clear = UnityScript.Lang.UnityBuiltins.parseFloat(UnityEngine.PlayerPrefs.GetString("level_clear"));
            UnityEngine.PlayerPrefs.SetString("last_completed", this.next_level.ToString());
            // last_completed is always written, but level_clear only rises, so replaying an
            // earlier level never lowers progress.
            if (!(this.next_level <= level_clear))
            {
                UnityEngine.PlayerPrefs.SetString("level_clear", this.next_level.ToString());
            }
            UnityEngine.Application.LoadLevel("level_select");
        }
    }
    public virtual void OnGUI()
    {
        UnityEngine.GUI.depth = 200;
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, this.alpha);
        UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(this.scale, this.scale), new UnityEngine.Vector2(this.x + this.width / 2, this.y + this.height / 2));
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.x, this.y, this.x + this.width, this.y + this.height), this.button_image);
        // The overlay is drawn from step 201 on but stays invisible until black_alpha starts
        // rising after step 270.
        if (this.step > 200)
        {
            UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, this.black_alpha);
            UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.black);
        }
    }
    /// <summary>
    /// Must be called before step 350 for the score and star key to use the right level; until then
    /// curr_level is 0.
    /// </summary>
    public virtual void set_level(int value)
    {
        this.curr_level = value;
    }
}
