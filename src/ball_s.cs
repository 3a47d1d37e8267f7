/*
 * Moves a ball through a block field, one physics step at a time, after a 30-step settle-in. Each
 * step moves x and then y separately, so a collision found after either move reflects only that
 * axis. Start finds the scene objects by name and registers this component with the controller.
 * The controller's bonus_index then changes speed, hit-box size and damage, and can run a timed
 * bomb. Blocks take damage through SendMessage("hp_down", ...). The camera eases toward the ball's
 * height. Falling below y = -3 destroys the ball and sends destruct to the platform.
 */
using System;
using UnityEngine;

[Serializable]
public class ball_s : MonoBehaviour
{
    /// <summary>
    /// Direction in degrees. Each step moves x by -cos(angle)*speed*dir_x and y by
    /// -sin(angle)*speed*dir_y, so 270 with dir_y = 1 moves straight up.
    /// </summary>
    private float angle;
    /// <summary>
    /// At 0 the ball stays still and does not accelerate, because the speed-up block needs speed
    /// above 0. push sets it to 0.06.
    /// </summary>
    public float speed;
    /// <summary>
    /// Sign multipliers of +1 or -1 that a bounce flips or sets, while angle stays unchanged.
    /// </summary>
    private float dir_x;
    private float dir_y;
    private GameObject corner_left;
    private GameObject corner_right;
    private GameObject corner_top;
    private GameObject my_camera;
    private GameObject platform;
    private float coord_in_platform;
    [HideInInspector]
    public GameObject[] all_blocks;
    /// <summary>
    /// Shared loop index. coll_with_block reads all_blocks[i] and block_x/block_y directly, so only
    /// call it from a loop that has just set all three.
    /// </summary>
    private int i;
    private float block_x;
    private float block_y;
    public GameObject block1_ef;
    public GameObject block1_ef2;
    public GameObject block1_ef3;
    public GameObject mesh2;
    public GameObject ef1;
    public GameObject ef2;
    public controller_s controller_s;
    public GameObject bonus2_ef1;
    public GameObject bonus2_ef2;
    public GameObject bonus2_ef3;
    public GameObject bonus2_ef4;
    /// <summary>
    /// Hit-box scale: 1.5 while bonus 2 is active, otherwise 1.
    /// </summary>
    private float bonus2_add;
    public GameObject bonus_bomb;
    private float bonus_bomb_rot;
    public GameObject bonus5_ef;
    public GameObject bonus5_text;
    /// <summary>
    /// Physics steps spent in bonus 5. It drives the countdown text and sets off the explosion at
    /// 300.
    /// </summary>
    private int bonus5_time;
    public GameObject bonus_bomb_exp;
    /// <summary>
    /// Counts up to 40 and stops. Movement starts once it passes 30.
    /// </summary>
    private int step;
    public GameObject sound_block_exp;
    public GameObject sound_gem;
    /// <summary>
    /// Parsed from the "music" preference. Every sound is gated on it being exactly 1.
    /// </summary>
    private float mus_enabled;
    public GameObject sound_wood;
    public GameObject sound_wood2;
    public GameObject sound_bonus_exp;
    public GameObject sound_wooden;
    /// <summary>
    /// Steps left before another platform-hit sound may play.
    /// </summary>
    private int sound_pause;
    public ball_s()
    {
        dir_x = 1f;
        dir_y = 1f;
    }
    public void Start()
    {
        // Picks a launch angle in [230, 310), an upward spread around 270. For example, 230 gives
        // an x step of +0.64*speed, toward the right.
        angle = 230;
        angle += UnityEngine.Random.value * 80;
        corner_left = GameObject.Find("corner_left");
        corner_right = GameObject.Find("corner_right");
        corner_top = GameObject.Find("corner_top");
        my_camera = GameObject.Find("camera");
        platform = GameObject.Find("platform");
        all_blocks = GameObject.FindGameObjectsWithTag("tag_block");
        controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
        controller_s.ball_s = gameObject.GetComponent("ball_s") as ball_s;
        // Drops the ball 1 unit. The settle branch of FixedUpdate then eases it up toward y =
        // 0.45.
        transform.position = new Vector3(transform.position.x, transform.position.y - 1, transform.position.z);
        bonus_bomb.GetComponent<Renderer>().enabled = false;
        // If the preference is missing or not numeric, the result is not 1, so sounds stay off.
        mus_enabled = UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));
    }
    public void FixedUpdate()
    {
        if (sound_pause > 0) sound_pause--;
        if (step < 40) step++;
        // step reaches 31 on the 31st call, so the first 30 calls only run the settle branch at
        // the bottom.
        if (step > 30)
        {
            if (!(speed <= 0))
            {
                // Acceleration in three bands. Below 0.1 it adds 0.0001 per step, so 0.06 reaches
                // 0.1 in about 400 steps. From 0.1 to 0.2 it takes about 2500 steps, and from 0.2
                // to 0.3 about 25000. At 0.3 or above, speed stops growing.
                if (!(speed >= 0.1f)) speed += 0.0001f;
                if (!(speed < 0.1f) && !(speed >= 0.2f)) speed += 4e-05f;
                if (!(speed < 0.2f) && !(speed >= 0.3f)) speed += 4e-06f;
                // These overrides come after the increments, so bonus 7 or 8 pins the speed every
                // step.
                if (controller_s.bonus_index == 7) speed = 0.05f;
                if (controller_s.bonus_index == 8) speed = 0.2f;
            }
            // Moving x before y and checking after each move tells coll_with_block which direction
            // component to reverse.
            transform.position = new Vector3(transform.position.x - Mathf.Cos(angle * Mathf.Deg2Rad) * speed * dir_x, transform.position.y, transform.position.z);
            verefy_on_x();
            transform.position = new Vector3(transform.position.x, transform.position.y - Mathf.Sin(angle * Mathf.Deg2Rad) * speed * dir_y, transform.position.z);
            verefy_on_y();
            // Past the top bound, dir_y is set to -1 rather than toggled, so it keeps heading down
            // on every step it stays above.
            if (!(transform.position.y <= corner_top.transform.position.y))
            {
                if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_wood, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
                dir_y = -1;
            }
            // Eases the camera 1/7 of the way to 0.6 below the ball. Example: camera 5, ball 2
            // gives a target of 1.4 and a new y of 5 - 3.6/7 ≈ 4.49.
            my_camera.transform.position = new Vector3(my_camera.transform.position.x, my_camera.transform.position.y - (my_camera.transform.position.y - transform.position.y + 0.6f) / 7, my_camera.transform.position.z);
            // Keeps the camera at y of at least 1.
            if (!(my_camera.transform.position.y >= 1))
            {
                my_camera.transform.position = new Vector3(my_camera.transform.position.x, 1, my_camera.transform.position.z);
            }
            if (!(transform.position.y >= -3))
            {
                // Destroy takes effect at the end of the frame, so the rest of this step still
                // runs on the ball.
                GameObject.Destroy(gameObject);
                GameObject.Find("platform").SendMessage("destruct");
            }
            // The platform zone is the horizontal band 0 < y < 0.4. The ball can stay inside it
            // for several steps, so the bounce is re-applied and the sound needs a cooldown.
            if (!(transform.position.y >= 0.4f))
                if (!(transform.position.y <= 0))
                {
                    // Horizontal distance from the platform centre, which picks both whether it is
                    // a hit and the outgoing angle.
                    coord_in_platform = Mathf.Abs(platform.transform.position.x - transform.position.x);
                    // The normal platform catches within 0.6 of its centre.
                    if (controller_s.bonus_index != 3)
                    {
                        if (!(coord_in_platform >= 0.6f))
                        {
                            // Resetting both signs to their launch values lets the new angle alone
                            // set the outgoing direction.
                            dir_y = 1;
                            dir_x = -1;
                            if (mus_enabled == 1 && !(speed <= 0) && sound_pause == 0)
                            {
                                GameObject.Destroy(GameObject.Instantiate(sound_wood, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
                                // Ten-step cooldown, so staying in the band plays one sound rather
                                // than one per step.
                                sound_pause = 10;
                            }
                            // Angle becomes 270 ± offset*100. An offset of 0.3 to the right gives
                            // 300, so x moves +0.5*speed and y moves +0.87*speed, up and to the
                            // right. At the 0.6 edge it reaches 330 or 210.
                            if (!(transform.position.x <= platform.transform.position.x)) angle = 270 + coord_in_platform * 100; else angle = 270 - coord_in_platform * 100;
                        }
                    }
                    else if (!(coord_in_platform >= 1.2f))
                        if (!(coord_in_platform >= 0.6f))
                        {
                            dir_y = 1;
                            dir_x = -1;
                            if (mus_enabled == 1 && !(speed <= 0) && sound_pause == 0)
                            {
                                GameObject.Destroy(GameObject.Instantiate(sound_wood, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
                                sound_pause = 10;
                            }
                            if (!(transform.position.x <= platform.transform.position.x)) angle = 270 + coord_in_platform * 100; else angle = 270 - coord_in_platform * 100;
                        }
                        else
                        {
                            // Outer part of the wide platform. It only sends the ball upward and
                            // keeps the current angle and dir_x.
                            if (mus_enabled == 1 && !(speed <= 0) && sound_pause == 0)
                            {
                                GameObject.Destroy(GameObject.Instantiate(sound_wood, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
                                sound_pause = 10;
                            }
                            dir_y = 1;
                        }
                }
            // These rotations are visual spin only and do not affect movement.
            transform.Rotate(10, 10, 10);
            ef1.transform.rotation = Quaternion.Euler(0, 0, 0);
            mesh2.transform.Rotate(-5, -5, -5);
            // Bonus 2 shows its particle and mesh effects. The same flag enlarges hit boxes and
            // triples damage in coll_with_block.
            if (controller_s.bonus_index == 2)
            {
                bonus2_ef1.GetComponent<ParticleEmitter>().emit = true;
                bonus2_ef2.GetComponent<ParticleEmitter>().emit = true;
                bonus2_ef3.GetComponent<Renderer>().enabled = true;
                bonus2_ef4.GetComponent<Renderer>().enabled = true;
            }
            else
            {
                bonus2_ef1.GetComponent<ParticleEmitter>().emit = false;
                bonus2_ef2.GetComponent<ParticleEmitter>().emit = false;
                bonus2_ef3.GetComponent<Renderer>().enabled = false;
                bonus2_ef4.GetComponent<Renderer>().enabled = false;
            }
            // Bonus 5 turns the ball into a bomb with a countdown. The text shows 5 down to 0,
            // changing every 50 steps, and the bomb explodes at step 300.
            if (controller_s.bonus_index == 5)
            {
                bonus5_time++;
                bonus_bomb.GetComponent<Renderer>().enabled = true;
                bonus5_ef.GetComponent<Renderer>().enabled = true;
                GetComponent<Renderer>().enabled = false;
                mesh2.GetComponent<Renderer>().enabled = false;
                // Integer division, so the spin rate grows in steps. Times 1 to 14 add 0, and time
                // 30 adds 2 degrees per step.
                bonus_bomb_rot += bonus5_time / 15;
                transform.rotation = Quaternion.Euler(0, 0, 0);
                bonus5_ef.transform.rotation = Quaternion.Euler(0, -180, bonus_bomb_rot);
                bonus_bomb.transform.rotation = Quaternion.Euler(0, -180, bonus_bomb_rot);
                bonus5_text.transform.rotation = Quaternion.Euler(0, 0, 0);
                bonus5_text.transform.localPosition = new Vector3(0, 0, -0.2f);
                bonus5_text.GetComponent<Renderer>().enabled = true;
                if (bonus5_time == 1) bonus5_text.GetComponent<TextMesh>().text = "5";
                if (bonus5_time == 50) bonus5_text.GetComponent<TextMesh>().text = "4";
                if (bonus5_time == 100) bonus5_text.GetComponent<TextMesh>().text = "3";
                if (bonus5_time == 150) bonus5_text.GetComponent<TextMesh>().text = "2";
                if (bonus5_time == 200) bonus5_text.GetComponent<TextMesh>().text = "1";
                if (bonus5_time == 250) bonus5_text.GetComponent<TextMesh>().text = "0";
                // On detonation it clears the bonus on the controller, resets speed to 0.1, spawns
                // the explosion and shake, damages nearby blocks and sends the ball upward.
                if (bonus5_time == 300)
                {
                    bonus5_text.GetComponent<Renderer>().enabled = false;
                    speed = 0.1f;
                    bonus5_time = 0;
                    controller_s.bonus_index = 0;
                    controller_s.bonus_time = 0;
                    GameObject.Instantiate(bonus_bomb_exp, transform.position + new Vector3(0, 0, -0.5f), Quaternion.Euler(0, 0, 0));
                    controller_s.quake = 0.2f;
                    bomb_exp();
                    dir_y = 1;
                    if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_bonus_exp, Vector3.zero, Quaternion.Euler(0, 0, 0)), 3);
                }
            }
            else
            {
                // Outside bonus 5, the ball's own meshes are shown again and the bomb visuals are
                // hidden.
                bonus_bomb.GetComponent<Renderer>().enabled = false;
                GetComponent<Renderer>().enabled = true;
                mesh2.GetComponent<Renderer>().enabled = true;
                bonus5_ef.GetComponent<Renderer>().enabled = false;
            }
        }
        else transform.position = new Vector3(transform.position.x, transform.position.y - (transform.position.y - 0.45f) / 15, transform.position.z);
    }
    public void push()
    {
        // A positive speed switches on the movement and acceleration logic in FixedUpdate.
        speed = 0.06f;
        ef1.GetComponent<ParticleEmitter>().emit = false;
        ef2.GetComponent<ParticleEmitter>().emit = true;
    }
    /// <summary>
    /// Runs right after the x move. It tests each live block and then the side walls.
    /// </summary>
    public void verefy_on_x()
    {
        i = 0;
        for (; i < all_blocks.Length; i++)
            if (all_blocks[i] != null)
            {
                block_x = Mathf.Abs(all_blocks[i].transform.position.x - transform.position.x);
                block_y = Mathf.Abs(all_blocks[i].transform.position.y - transform.position.y);
                coll_with_block("x");
            }
        // Past a side wall it toggles dir_x and re-applies one x step with the new sign,
        // cancelling the step that crossed the wall.
        if (!(transform.position.x <= corner_right.transform.position.x))
        {
            if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_wood, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
            if (dir_x == 1) dir_x = -1;
            else dir_x = 1;
            transform.position = new Vector3(transform.position.x - Mathf.Cos(angle * Mathf.Deg2Rad) * speed * dir_x, transform.position.y, transform.position.z);
        }
        if (!(transform.position.x >= corner_left.transform.position.x))
        {
            if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_wood, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
            if (dir_x == 1) dir_x = -1;
            else dir_x = 1;
            transform.position = new Vector3(transform.position.x - Mathf.Cos(angle * Mathf.Deg2Rad) * speed * dir_x, transform.position.y, transform.position.z);
        }
    }
    /// <summary>
    /// Only blocks are tested here. The top bound and the platform are handled in FixedUpdate.
    /// </summary>
    public void verefy_on_y()
    {
        i = 0;
        for (; i < all_blocks.Length; i++)
            if (all_blocks[i] != null)
            {
                block_x = Mathf.Abs(all_blocks[i].transform.position.x - transform.position.x);
                block_y = Mathf.Abs(all_blocks[i].transform.position.y - transform.position.y);
                coll_with_block("y");
            }
    }
    /// <summary>
    /// Axis-aligned overlap test of the ball centre against block all_blocks[i]. The box half-size
    /// depends on the exact object name. On overlap it reverses the axis just moved, re-applies
    /// that step to back out, and sends damage.
    /// </summary>
    public void coll_with_block(string x_or_y)
    {
        // Bonus 2 widens every damaging box by 1.5. For example, block1's 0.38 by 0.17 becomes
        // 0.57 by 0.255.
        if (controller_s.bonus_index == 2) bonus2_add = 1.5f;
        else bonus2_add = 1;
        if (all_blocks[i].name == "block1" || all_blocks[i].name == "block1_2" || all_blocks[i].name == "block1_3")
            if (!(block_x >= 0.38f * bonus2_add) && !(block_y >= 0.17f * bonus2_add))
            {
                if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_block_exp, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
                if (x_or_y == "x")
                {
                    if (dir_x == 1) dir_x = -1;
                    else dir_x = 1;
                    transform.position = new Vector3(transform.position.x - Mathf.Cos(angle * Mathf.Deg2Rad) * speed * dir_x, transform.position.y, transform.position.z);
                }
                else
                {
                    if (dir_y == 1) dir_y = -1;
                    else dir_y = 1;
                    transform.position = new Vector3(transform.position.x, transform.position.y - Mathf.Sin(angle * Mathf.Deg2Rad) * speed * dir_y, transform.position.z);
                }
                // Bonus 2 deals 3 damage per hit instead of 1.
                if (controller_s.bonus_index == 2) all_blocks[i].SendMessage("hp_down", 3);
                else all_blocks[i].SendMessage("hp_down", 1);
            }
        if (all_blocks[i].name == "block_gem" || all_blocks[i].name == "block_gem2" || all_blocks[i].name == "block_gem3")
            if (!(block_x >= 0.4f * bonus2_add) && !(block_y >= 0.4f * bonus2_add))
            {
                if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_gem, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
                if (x_or_y == "x")
                {
                    if (dir_x == 1) dir_x = -1;
                    else dir_x = 1;
                    transform.position = new Vector3(transform.position.x - Mathf.Cos(angle * Mathf.Deg2Rad) * speed * dir_x, transform.position.y, transform.position.z);
                }
                else
                {
                    if (dir_y == 1) dir_y = -1;
                    else dir_y = 1;
                    transform.position = new Vector3(transform.position.x, transform.position.y - Mathf.Sin(angle * Mathf.Deg2Rad) * speed * dir_y, transform.position.z);
                }
                if (controller_s.bonus_index == 2) all_blocks[i].SendMessage("hp_down", 3);
                else all_blocks[i].SendMessage("hp_down", 1);
            }
        if (all_blocks[i].name == "wooden_block")
            if (!(block_x >= 0.6f * bonus2_add) && !(block_y >= 0.3f * bonus2_add))
            {
                if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_wooden, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
                if (x_or_y == "x")
                {
                    if (dir_x == 1) dir_x = -1;
                    else dir_x = 1;
                    transform.position = new Vector3(transform.position.x - Mathf.Cos(angle * Mathf.Deg2Rad) * speed * dir_x, transform.position.y, transform.position.z);
                }
                else
                {
                    if (dir_y == 1) dir_y = -1;
                    else dir_y = 1;
                    transform.position = new Vector3(transform.position.x, transform.position.y - Mathf.Sin(angle * Mathf.Deg2Rad) * speed * dir_y, transform.position.z);
                }
                if (controller_s.bonus_index == 2) all_blocks[i].SendMessage("hp_down", 3);
                else all_blocks[i].SendMessage("hp_down", 1);
            }
        // Barriers reflect the ball but take no damage and ignore the bonus 2 scaling.
        if (all_blocks[i].name == "barrier")
            if (!(block_x >= 0.85f) && !(block_y >= 0.3f))
            {
                if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_wood, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
                if (x_or_y == "x")
                {
                    if (dir_x == 1) dir_x = -1;
                    else dir_x = 1;
                    transform.position = new Vector3(transform.position.x - Mathf.Cos(angle * Mathf.Deg2Rad) * speed * dir_x, transform.position.y, transform.position.z);
                }
                else
                {
                    if (dir_y == 1) dir_y = -1;
                    else dir_y = 1;
                    transform.position = new Vector3(transform.position.x, transform.position.y - Mathf.Sin(angle * Mathf.Deg2Rad) * speed * dir_y, transform.position.z);
                }
            }
    }
    /// <summary>
    /// Area damage from the bomb bonus. Each live block of a listed name within its range takes 2
    /// damage, and nothing is reflected. Barriers are not affected.
    /// </summary>
    public void bomb_exp()
    {
        i = 0;
        for (; i < all_blocks.Length; i++)
            if (all_blocks[i] != null)
            {
                block_x = Mathf.Abs(all_blocks[i].transform.position.x - transform.position.x);
                block_y = Mathf.Abs(all_blocks[i].transform.position.y - transform.position.y);
                // The ranges, measured from the ball centre, are larger than the collision boxes.
                // They are 2.5 by 1.5 for block1 types, 3 by 3 for gems and 3 by 2 for wooden
                // blocks.
                if (all_blocks[i].name == "block1" || all_blocks[i].name == "block1_2" || all_blocks[i].name == "block1_3")
                    if (!(block_x >= 2.5f) && !(block_y >= 1.5f))
                        all_blocks[i].SendMessage("hp_down", 2);
                if (all_blocks[i].name == "block_gem" || all_blocks[i].name == "block_gem2" || all_blocks[i].name == "block_gem3")
                    if (!(block_x >= 3) && !(block_y >= 3))
                        all_blocks[i].SendMessage("hp_down", 2);
                if (all_blocks[i].name == "wooden_block")
                    if (!(block_x >= 3) && !(block_y >= 2))
                        all_blocks[i].SendMessage("hp_down", 2);
            }
    }
    /// <summary>
    /// Rescans the tag, so blocks added after Start are included in collision and bomb checks.
    /// </summary>
    public void refresh_array()
    {
        all_blocks = GameObject.FindGameObjectsWithTag("tag_block");
    }
    /// <summary>
    /// Slows the ball to 0.1 and sends it upward without changing its angle.
    /// </summary>
    public void low_speed()
    {
        speed = 0.1f;
        dir_y = 1;
    }
}
