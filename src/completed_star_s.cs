/// <summary>
/// Animates up to three star images flying up from below the screen into a centred row, one for
/// each earned star, with an optional sound as each one starts. set_count supplies the star count.
/// Nothing moves for the first 100 fixed steps; after that, step drives a schedule in which star 1
/// starts at step 10, star 2 at 50 and star 3 at 90. Each star covers a tenth of the remaining gap
/// to its target per fixed step, and the targets shift as more stars arrive so the row stays
/// centred. OnGUI draws all three every frame, so unearned stars stay out of sight below the
/// screen.
/// </summary>
[System.Serializable]
public class completed_star_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D star_image;
    private int step;
    private int star_count;
    private float star1_x;
    private float star1_y;
    private float star2_x;
    private float star2_y;
    private float star3_x;
    private float star3_y;
    private float width;
    private float height;
    private float star1_target_x;
    private float star1_target_y;
    private float star2_target_x;
    private float star2_target_y;
    private float star3_target_x;
    private float star3_target_y;
    private float star_target_x;
    private float star_target_y;
    private int step2;
    public UnityEngine.GameObject sound_star;
    /// <summary>
    /// Star sounds play only when the music preference parses to exactly 1.
    /// </summary>
    private float mus_enabled;
    public completed_star_s()
    {
    }
    public virtual void Start()
    {
        this.mus_enabled = UnityScript.Lang.UnityBuiltins.parseFloat(UnityEngine.PlayerPrefs.GetString("music"));
        // The size is a fifth of the screen width and 1/3.5 of the height.
        this.width = UnityEngine.Screen.width / 5;
        this.height = UnityEngine.Screen.height / 3.5F;
        // Every star starts one star height below the bottom edge; star 1 is also one width off
        // the left and star 3 one width off the right.
        this.star1_x = -this.width;
        this.star1_y = UnityEngine.Screen.height + this.height;
        // Screen.width / 2 divides integers, so on an odd width the centre rounds down; the width
        // computed above is truncated the same way, so a 1001-wide screen gives 200.
        this.star2_x = UnityEngine.Screen.width / 2 - this.width / 2;
        this.star2_y = UnityEngine.Screen.height + this.height;
        this.star3_x = UnityEngine.Screen.width + this.width;
        this.star3_y = UnityEngine.Screen.height + this.height;
        // All targets start at the screen centre.
        this.star_target_x = UnityEngine.Screen.width / 2 - this.width / 2;
        this.star_target_y = UnityEngine.Screen.height / 2 - this.height / 2;
        this.star1_target_x = UnityEngine.Screen.width / 2 - this.width / 2;
        this.star1_target_y = UnityEngine.Screen.height / 2 - this.height / 2;
        this.star2_target_x = UnityEngine.Screen.width / 2 - this.width / 2;
        this.star2_target_y = UnityEngine.Screen.height / 2 - this.height / 2;
        this.star3_target_x = UnityEngine.Screen.width / 2 - this.width / 2;
        this.star3_target_y = UnityEngine.Screen.height / 2 - this.height / 2;
    }
    public virtual void FixedUpdate()
    {
        // step2 delays the animation by 100 fixed steps, after which step advances once per fixed
        // step.
        this.step2 = this.step2 + 1;
        if (this.step2 > 100)
        {
            this.step = this.step + 1;
            // Each sound plays once, on the step its star starts moving, and only if that star was
            // earned.
            if (this.step == 10 && this.star_count > 0 && this.mus_enabled == 1)
            {
                UnityEngine.Object.Instantiate(this.sound_star, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
            }
            if (this.step == 50 && this.star_count > 1 && this.mus_enabled == 1)
            {
                UnityEngine.Object.Instantiate(this.sound_star, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
            }
            if (this.step == 90 && this.star_count > 2 && this.mus_enabled == 1)
            {
                UnityEngine.Object.Instantiate(this.sound_star, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0));
            }
            if (this.step > 10 && this.star_count > 0)
            {
                // Moving a tenth of the remaining gap per step, a star going from 500 toward 200
                // passes 470, 443, 418.7 and so on, closing in without reaching the target
                // exactly.
                this.star1_x = this.star1_x - (this.star1_x - this.star1_target_x) / 10;
                this.star1_y = this.star1_y - (this.star1_y - this.star1_target_y) / 10;
            }
            if (this.step > 50 && this.star_count > 1)
            {
                // From step 51 to 69 with two or more stars, star 1's target moves half a width
                // left and star 2's half a width right, so the pair straddles the centre; those
                // targets then stay put unless a third star arrives.
                if (this.step < 70)
                {
                    this.star2_target_x = this.star_target_x + this.width / 2;
                    this.star1_target_x = this.star_target_x - this.width / 2;
                }
                this.star2_x = this.star2_x - (this.star2_x - this.star2_target_x) / 10;
                this.star2_y = this.star2_y - (this.star2_y - this.star2_target_y) / 10;
            }
            if (this.step > 90 && this.star_count > 2)
            {
                // With three stars the row is re-spaced one width apart around the centre, so
                // stars 1 and 2 glide to new targets while star 3 flies in.
                this.star1_target_x = this.star_target_x - this.width;
                this.star2_target_x = this.star_target_x;
                this.star3_target_x = this.star_target_x + this.width;
                this.star3_x = this.star3_x - (this.star3_x - this.star3_target_x) / 10;
                this.star3_y = this.star3_y - (this.star3_y - this.star3_target_y) / 10;
            }
        }
    }
    public virtual void OnGUI()
    {
        UnityEngine.GUI.depth = 300;
        // Lower depth draws on top, so the stars at 300 sit under the level-complete banner at
        // 200.
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.star1_x, this.star1_y, this.star1_x + this.width, this.star1_y + this.height), this.star_image);
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.star2_x, this.star2_y, this.star2_x + this.width, this.star2_y + this.height), this.star_image);
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(this.star3_x, this.star3_y, this.star3_x + this.width, this.star3_y + this.height), this.star_image);
    }
    /// <summary>
    /// Called through SendMessage right after the star object is spawned; Start never resets
    /// star_count, so the value set here is kept.
    /// </summary>
    public virtual void set_count(int value)
    {
        this.star_count = value;
    }
}
