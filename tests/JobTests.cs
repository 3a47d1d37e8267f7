/*
 * Drives the game through whole jobs, one per test. Each test starts a scene, feeds it frame
 * steps, keys, mouse and touch input, and then checks the scene, stored prefs, drawn textures and
 * labels, printed log lines and script fields. PlayerPrefs, Time.timeScale, Screen and the Engine
 * flags and log are static, so tests set what they rely on before starting a scene, and the exit
 * test clears Engine.quit between its two halves. Serve and Launch are the shared starting point
 * of the gameplay tests; Launch hands back the launched ball_s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each job of the game, played through the player's scenes and commands.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void Splash_sets_autologin_draws_the_logo_and_loads_the_menu()
    {
        Start("splash");
        // One step is enough for the splash to store allow_autologin, draw its logo once and load
        // menu_base.
        Do("run 1");
        Assert.Equal(1, PlayerPrefs.GetInt("allow_autologin"));
        Assert.Equal(1, Drawn("splash.button_image"));
        Assert.Equal("menu_base", Scene);
    }

    [Fact]
    public void Menu_play_opens_level_select_at_normal_speed()
    {
        Start("menu_base");
        // Time is stopped first, so the assert proves the play button sets timeScale back to 1
        // rather than just leaving it there.
        Time.timeScale = 0;
        Do("run 6");
        ClickOn("button_menu");
        Assert.Equal("level_select", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Settings_panel_opens_and_closes()
    {
        Start("menu_base");
        // Six steps let the menu's buttons pass the five-frame input guard that RuleTests checks.
        Do("run 6");
        ClickOn("button_setting");
        Assert.Single(GameObject.FindGameObjectsWithTag("tag_setting"));
        // A second click on the same button closes the panel and a third opens it again; the
        // panel's own continue button then needs six steps of its own before it takes input.
        ClickOn("button_setting");
        Assert.Empty(GameObject.FindGameObjectsWithTag("tag_setting"));
        ClickOn("button_setting");
        Do("run 6");
        ClickOn("setting_continue");
        Assert.Empty(GameObject.FindGameObjectsWithTag("tag_setting"));
        // The touch path must open the panel just as the click path does.
        TapOn("button_setting");
        Assert.Single(GameObject.FindGameObjectsWithTag("tag_setting"));
    }

    [Fact]
    public void Music_toggles_the_pref_and_the_music_on_the_menu_and_in_a_level()
    {
        Start("menu_base");
        Do("run 6");
        ClickOn("button_setting");
        Do("run 6");
        // The pref is stored as the string "1" or "0", and the menu's music source follows it on
        // each toggle.
        ClickOn("setting_music");
        Assert.Equal("1", PlayerPrefs.GetString("music"));
        Assert.True(Get<AudioSource>("back_drawer").isPlaying);
        ClickOn("setting_music");
        Assert.Equal("0", PlayerPrefs.GetString("music"));
        Assert.False(Get<AudioSource>("back_drawer").isPlaying);

        // In a level, key p opens the pause panel; here the music comes from the controller's
        // AudioSource, and its mus_enabled field must read 1 as well.
        Start("scene0");
        Do("run 6", "key p", "run 6");
        ClickOn("setting_music");
        Assert.Equal("1", PlayerPrefs.GetString("music"));
        Assert.True(Get<AudioSource>("controller").isPlaying);
        Assert.Equal(1f, Field(Get<controller_s>("controller"), "mus_enabled"));
        TapOn("setting_music");
        Assert.Equal("0", PlayerPrefs.GetString("music"));
    }

    [Fact]
    public void Fullscreen_switches_to_the_monitor_and_back_but_not_from_the_corner_while_paused()
    {
        Start("menu_base");
        Do("run 6");
        // From a window the button switches to the monitor's currentResolution, which the stub
        // sets to 1920x1080.
        ClickOn("button_fullscreen2");
        Assert.True(Screen.fullScreen);
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
        Do("run 1");
        ClickOn("button_fullscreen2");
        // Switching back gives a 900x500 window, not the 1000x600 the stub starts with.
        Assert.Equal((900, 500, false), (Screen.width, Screen.height, Screen.fullScreen));
        Do("run 1");
        TapOn("button_fullscreen2");
        Assert.True(Screen.fullScreen);

        Start("scene0");
        Do("run 6", "key p", "run 6");
        // While paused, Screen.fullScreen must still read false after a click on the corner
        // button; only the settings panel's fullscreen button switches it on, and a tap on it
        // switches it off.
        ClickOn("button_fullscreen2(Clone)");
        Assert.False(Screen.fullScreen);
        ClickOn("setting_fullscreen");
        Assert.True(Screen.fullScreen);
        Do("run 1");
        TapOn("setting_fullscreen");
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void Exit_quits_from_the_menu_and_leaves_a_level_for_level_select()
    {
        Start("menu_base");
        Do("run 6");
        ClickOn("button_setting");
        Do("run 6");
        ClickOn("setting_exit");
        // From the menu, exit sets Engine.quit; the flag is static, so it is cleared before the
        // level half.
        Assert.True(Engine.quit);

        Engine.quit = false;
        Start("scene0");
        Do("run 6", "key p", "run 6");
        ClickOn("setting_exit");
        // In a level, exit goes to level_select and restores timeScale 1 after the pause stopped
        // it.
        Assert.Equal("level_select", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Sign_in_greets_the_user_and_names_them_on_the_score()
    {
        Start("menu_base");
        Do("run 6");
        ClickOn("button_login");
        // One step after signing in, the greeting and the score label name the user "player", with
        // score 0 because no score is stored.
        Do("run 1");
        Assert.True(Label("Welcome,"));
        Assert.True(Label("player!"));
        Assert.True(Label("player\nScore: 0"));
    }

    [Fact]
    public void Leaderboard_buttons_show_the_leaderboard()
    {
        Start("menu_base");
        Do("run 6");
        ClickOn("highscore");
        Assert.True(Printed("leaderboard:"));
        // The log is cleared so that the tap can be shown to print the leaderboard exactly once.
        Engine.log.Clear();
        TapOn("highscore");
        Assert.Single(Engine.log, line => line == "leaderboard:");
        Start("level_select");
        // Cleared after the scene starts, so the line can only come from the level select's own
        // button.
        Engine.log.Clear();
        Do("run 6");
        ClickOn("button_leaderboard");
        Assert.True(Printed("leaderboard:"));
    }

    [Fact]
    public void Submit_signs_in_posts_the_score_and_opens_the_leaderboard()
    {
        // The stored score, 950, is what the submit posts.
        PlayerPrefs.SetInt("score", 950);
        Start("level_select");
        Do("run 6");
        ClickOn("button_submit");
        // After 80 steps the score is already posted but the leaderboard is not yet open; it lists
        // "1. player 950" one step later.
        Do("run 80");
        Assert.Equal(950, id_plugin.best_scores["player"]);
        Assert.False(Printed("open_leaderboard"));
        Do("run 1");
        Assert.True(Printed("1. player 950"));
    }

    [Fact]
    public void Portal_logos_open_their_addresses_and_new_games_fades_in()
    {
        Start("menu_base");
        Do("run 6");
        // Each logo opens its portal's address through Application.OpenURL, which the stub logs
        // with the prefix "open ".
        ClickOn("y8_logo");
        ClickOn("id_logo");
        Assert.True(Printed("open http://www.y8.com"));
        Assert.True(Printed("open http://www.id.net"));
        // The new-games image starts fully transparent and reaches alpha 1 within 90 steps.
        Assert.Equal(0, Engine.draws.Single(d => d.texture == "new_games.button_image").alpha);
        Do("run 90");
        Assert.True(Engine.draws.Single(d => d.texture == "new_games.button_image").alpha >= 1);
    }

    [Fact]
    public void The_menu_shows_the_stored_score()
    {
        // The stored int score appears under the player's name, which is empty here because nobody
        // signed in.
        PlayerPrefs.SetInt("score", 1234);
        Start("menu_base");
        Do("run 1");
        Assert.True(Label("\nScore: 1234"));
    }

    [Fact]
    public void Level_cards_show_stars_and_locks_and_open_at_the_last_completed()
    {
        // Three stars on level 0, one on level 1, levels up to 2 cleared and level 2 last
        // completed. All 21 cards get a LEVEL label, each star count is drawn once, and 18 cards,
        // the 21 less levels 0 to 2, show a lock.
        PlayerPrefs.SetString("star_level0", "3");
        PlayerPrefs.SetString("star_level1", "1");
        PlayerPrefs.SetString("level_clear", "2");
        PlayerPrefs.SetString("last_completed", "2");
        Start("level_select");
        Do("run 1");
        Assert.Equal(2, Get<level_selecter_s>("level_selecter").current_mission);
        Assert.Equal(21, Engine.draws.Count(d => d.text != null && d.text.StartsWith("LEVEL ")));
        Assert.Equal(1, Drawn("level_selecter.star_3"));
        Assert.Equal(1, Drawn("level_selecter.star_1"));
        Assert.Equal(18, Drawn("level_selecter.blocked"));
    }

    [Fact]
    public void Keys_arrows_and_swipes_browse_the_cards_and_the_arrows_hide_at_the_ends()
    {
        Start("level_select");
        level_selecter_s cards = Get<level_selecter_s>("level_selecter");
        // d and right each move one card, from 0 to 2; a and left bring it back to 0, where the
        // left arrow is not drawn.
        Do("run 6", "key d", "key right");
        Assert.Equal(2, cards.current_mission);
        Do("key a", "key left");
        Assert.Equal(0, cards.current_mission);
        Assert.Equal(0, Drawn("arrow_left.button_image"));
        ClickOn("arrow_right");
        Assert.Equal(1, cards.current_mission);
        Do("run 1");
        ClickOn("arrow_left");
        Assert.Equal(0, cards.current_mission);
        // A touch device also reports the touch as a mouse press, here on the card.
        Do("mouse 600 300");
        Engine.mouseDown = true;
        // The touch moves 100 pixels left from the press, which counts as a swipe to the next card
        // and, as the scene assert shows, not as a tap that plays.
        Do("touch 600 300 began", "touch 500 300 moved");
        Assert.Equal(1, cards.current_mission);
        Assert.Equal("level_select", Scene);
        // Card 20 is the last of the 21, so the right arrow is hidden there.
        cards.current_mission = 20;
        Do("run 1");
        Assert.Equal(0, Drawn("arrow_right.button_image"));
    }

    [Fact]
    public void Play_loads_an_unlocked_level_with_a_loading_screen_and_not_a_locked_one()
    {
        Start("level_select");
        // With no level_clear stored, card 1 is locked and return leaves the scene as it is; card
        // 0 then loads, with its loading text drawn.
        Do("run 6", "key d", "key return");
        Assert.Equal("level_select", Scene);
        Do("key a");
        ClickOn("button_play");
        Assert.Equal(1, Drawn("button_play.loading_text"));
        Assert.Equal("scene0", Scene);
    }

    [Fact]
    public void Return_goes_back_to_the_menu()
    {
        Start("level_select");
        Do("run 6");
        ClickOn("button_return");
        Assert.Equal("menu_base", Scene);
    }

    [Fact]
    public void A_level_starts_with_fade_ready_go_lives_the_corner_button_and_a_fitted_camera()
    {
        // scene12 sets curr_level to 12. The black fade is nearly opaque on the first step and
        // gone by step 51; the ready text then shows with three life balls and the corner
        // fullscreen button, and go follows by step 101.
        Start("scene12");
        Do("run 1");
        Assert.Equal(12, Get<controller_s>("controller").curr_level);
        Assert.True(Engine.draws.Single(d => d.texture == "controller.black").alpha > 0.9f);
        Do("run 50");
        Assert.Equal(0, Drawn("controller.black"));
        Assert.True(Engine.draws.Single(d => d.texture == "ready_text.button_image").alpha > 0.9f);
        Assert.Equal(3, Drawn("controller.ball_image"));
        Assert.Equal(1, Drawn("button_fullscreen2.button_image"));
        Do("run 50");
        Assert.True(Engine.draws.Single(d => d.texture == "go_text.button_image").alpha > 0.9f);
        // The camera counts as fitted when the left-wall marker, empty_obj(Clone), lies within 2%
        // of the viewport's left edge.
        float left = Get<Camera>("camera").WorldToViewportPoint(Find("empty_obj(Clone)").transform.position).x;
        Assert.InRange(left, 0, 0.02f);
    }

    [Fact]
    public void A_serve_brings_paddle_ball_and_start_button_which_launches_the_ball()
    {
        Start("scene0");
        // The serve comes between steps 99 and 101: no ball at 99, then the paddle and a resting
        // ball with speed 0.
        Do("run 99");
        Assert.Null(Find("ball(Clone)"));
        Do("run 2");
        Assert.NotNull(Find("platform"));
        Assert.Equal(0, Get<ball_s>("ball(Clone)").speed);
        // Launch must give a speed of at least 0.06 and remove the start button.
        ball_s ball = Launch();
        Assert.True(ball.speed >= 0.06f);
        Assert.Null(Find("button_ball_start(Clone)"));
    }

    [Fact]
    public void The_paddle_follows_the_mouse_and_the_ball_bounces_off_it()
    {
        Serve();
        ball_s ball = Launch();
        // Mouse x 750 on the 1000-pixel-wide stub screen puts the paddle at world x 2.
        Do("mouse 750 300", "run 1");
        Assert.Equal(2, Find("platform").transform.position.x, 3);
        // The ball just above the paddle and 0.3 to its right goes back up; by the RuleTests rule,
        // 270 less 100 times the offset of -0.3 gives about 300, above 290.
        Place("ball(Clone)", 2.3f, 0.2f);
        Do("run 1");
        Assert.Equal(1f, Field(ball, "dir_y"));
        Assert.True((float)Field(ball, "angle") > 290);
    }

    [Fact]
    public void Walls_and_top_reflect_the_ball_its_speed_ramps_up_and_the_camera_follows()
    {
        Serve();
        ball_s ball = Launch();
        Assert.True(ball.speed > 0.06f);
        float dir_x = (float)Field(ball, "dir_x");
        // x 4.05 is past the right wall, so dir_x flips sign; y 8.1 is past the top, so dir_y
        // becomes -1, and the camera has followed to above 1.5.
        Place("ball(Clone)", 4.05f, 2);
        Do("run 1");
        Assert.Equal(-dir_x, Field(ball, "dir_x"));
        Place("ball(Clone)", 2, 8.1f);
        Do("run 1");
        Assert.Equal(-1f, Field(ball, "dir_y"));
        Assert.True(Find("camera").transform.position.y > 1.5f);
    }

    [Fact]
    public void Hits_take_hp_gems_change_texture_barriers_only_reflect_and_broken_blocks_drop_bonuses()
    {
        controller_s controller = Serve();
        Launch();
        // After one hit, block1_3 must have 1 or 2 hp left.
        Place("ball(Clone)", 1, 6);
        Do("run 1");
        Assert.InRange(Get<block_simple_s>("block1_3").hp, 1, 2);
        Place("ball(Clone)", 0, 7.2f);
        Do("run 1");
        block_gem_s gem = Get<block_gem_s>("block_gem");
        // The gem's glass texture is named after its hp less one, and the hit spawns gem_ef1.
        Assert.Equal("block_gem.texture" + (gem.hp - 1), Get<Renderer>("glass").material.mainTexture.name);
        Assert.NotNull(Find("gem_ef1(Clone)"));
        Place("ball(Clone)", -2.5f, 3.5f);
        Do("run 1");
        // The barrier reflects the ball but is still there afterwards.
        Assert.NotNull(Find("barrier"));
        // With bonus_rel at 1200, the broken block1 is expected to drop a bonus alongside its
        // block_ef1 effect.
        controller.bonus_rel = 1200;
        Place("ball(Clone)", -3, 6);
        Do("run 2");
        Assert.Null(Find("block1"));
        Assert.NotNull(Find("block_ef1(Clone)"));
        Assert.NotNull(Find("bonus(Clone)"));
    }

    [Fact]
    public void A_caught_bonus_sets_the_controllers_bonus_for_a_time()
    {
        controller_s controller = Serve();
        controller.bonus_rel = 1200;
        // hp_down 1 breaks block1 directly; the mouse at x 125 holds the paddle in place for the
        // catch, and 140 steps let the bonus fall and be caught.
        Find("block1").SendMessage("hp_down", 1);
        Do("mouse 125 300", "run 140");
        Assert.Null(Find("bonus(Clone)"));
        // The caught kind is one of 2, 3, 5, 7 or 8, with 400 to 500 of its time left.
        Assert.Contains(controller.bonus_index, new[] { 2, 3, 5, 7, 8 });
        Assert.InRange(controller.bonus_time, 400, 500);
    }

    [Fact]
    public void A_lost_ball_shatters_the_paddle_and_a_new_serve_follows()
    {
        controller_s controller = Serve();
        Launch();
        // At y -3.5, below the paddle, the ball is lost. Ball and paddle go at once, the shattered
        // paddle and its pieces appear a step later, and a new serve follows within 100 steps with
        // life at 1.
        Place("ball(Clone)", 0, -3.5f);
        Do("run 1");
        Assert.Null(Find("ball(Clone)"));
        Assert.Null(Find("platform"));
        Do("run 1");
        Assert.NotNull(Find("platform_end"));
        Assert.NotNull(Find("piece0"));
        Assert.NotNull(Find("platform_exp(Clone)"));
        Do("run 100");
        Assert.NotNull(Find("ball(Clone)"));
        Assert.NotNull(Find("platform"));
        Assert.Equal(1, controller.life);
    }

    // The last life's ball falls; the banner comes about 100 steps later, its buttons 100 after.
    static void LoseTheLevel()
    {
        controller_s controller = Serve();
        controller.life = 0;
        Launch();
        Place("ball(Clone)", 0, -3.5f);
        // 205 steps cover both waits of about 100 steps, with a few to spare.
        Do("run 205");
    }

    [Fact]
    public void Losing_the_level_shows_the_banner_costs_score_and_offers_retry_or_exit()
    {
        PlayerPrefs.SetInt("score", 101);
        LoseTheLevel();
        Assert.NotNull(Find("lose_text(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("lose_count"));
        // A loss takes 5 from the score, 101 to 96, and adds one to lose_count.
        Assert.Equal(96, PlayerPrefs.GetInt("score"));
        Do("run 6");
        // Try again reloads scene0, so its load line appears twice in the log.
        ClickOn("button_try_again(Clone)");
        Assert.Equal(2, Engine.log.Count(line => line == "scene scene0 loaded"));
        LoseTheLevel();
        Do("run 6");
        ClickOn("button_exit2(Clone)");
        Assert.Equal("level_select", Scene);
    }

    [Fact]
    public void Completing_a_level_awards_stars_and_score_and_returns_to_level_select()
    {
        Start("level_select");
        Do("run 1");
        Serve("scene2");
        // Every block but the barriers gets hp_down 10, enough to break each one here.
        foreach (GameObject block in GameObject.FindGameObjectsWithTag("tag_block").Where(b => b.name != "barrier"))
            block.SendMessage("hp_down", 10);
        Do("run 20");
        Assert.NotNull(Find("level_completed(Clone)"));
        Assert.Null(Find("platform"));
        // The completion banner replaces the paddle, and 340 more steps bring the return to
        // level_select.
        Do("run 340");
        Assert.Equal("level_select", Scene);
        // scene2 with no lives lost gives 3 stars: 3 * 200 + 50 * 3 = 750. last_completed and
        // level_clear both become 3.
        Assert.Equal(3 * 200 + 50 * 3, PlayerPrefs.GetInt("score"));
        Assert.Equal("3", PlayerPrefs.GetString("star_level2"));
        Assert.Equal("3", PlayerPrefs.GetString("last_completed"));
        Assert.Equal("3", PlayerPrefs.GetString("level_clear"));
    }

    [Fact]
    public void Pause_stops_time_shows_the_overlay_and_menu_and_continue_resumes()
    {
        Serve();
        // While paused, the mouse at x 900 must not move the paddle from 0.
        Do("key p", "mouse 900 300", "run 6");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Find("platform").transform.position.x, 3);
        Assert.Equal(1, Drawn("button_pause.black"));
        Assert.NotNull(Find("button_menu(Clone)"));
        ClickOn("setting_continue");
        Do("run 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Drawn("button_pause.black"));
        Assert.Null(Find("setting_set(Clone)"));
        // After continue the ball can still be launched, so play has resumed.
        Assert.True(Launch().speed >= 0.06f);
        Assert.Equal("scene0", Scene);
        Do("key p", "run 6");
        ClickOn("button_menu(Clone)");
        Assert.Equal("level_select", Scene);
        Assert.Equal(1, Time.timeScale);
        Serve();
        // A tap on pause must make exactly one menu button.
        TapOn("button_pause");
        Assert.Single(Engine.objects, o => o.name == "button_menu(Clone)");
    }

    [Fact]
    public void The_frame_rate_is_measured_and_verified()
    {
        Start("scene0");
        // With the stub's fixed 0.02 s step, 25 steps measure 50 fps.
        Do("run 25");
        fps_s fps = Get<fps_s>("fps");
        Assert.Equal("fps:50", Field(fps, "fps_text"));
        float verefy = fps.fps_verefy;
        // fps_verefy grows by 1 over the next 10 steps.
        Do("run 10");
        Assert.Equal(verefy + 1, fps.fps_verefy, 3);
    }

    [Fact]
    public void Spinners_spin_effects_keep_their_orientation_and_flares_go_after_100_steps()
    {
        controller_s controller = Serve();
        Launch();
        // ef2 must keep these fixed angles after the launch.
        Assert.Equal(new Vector3(1.85466f, 272.4364f, 322.472f), Find("ef2").transform.rotation.eulerAngles);
        GameObject bonus = (GameObject)Object.Instantiate(Get<block_simple_s>("block1").bonus, new Vector3(3, 8, 0), Quaternion.identity);
        Do("run 10");
        // Ten steps turn a bonus 18 degrees about y, 1.8 degrees per step.
        Assert.Equal(18, bonus.transform.rotation.eulerAngles.y, 3);
        GameObject flare = (GameObject)Object.Instantiate(controller.platform_end.GetComponent<platform_end_s>().flare, Vector3.zero, Quaternion.identity);
        // A flare still exists after 100 steps and is gone after 101.
        Do("run 100");
        Assert.True(flare != null);
        Do("run 1");
        Assert.True(flare == null);
    }

    [Fact]
    public void Rate_me_asks_opens_the_store_and_continues_to_level_select()
    {
        Start("rateme");
        Do("run 6");
        Assert.True(Label("Please, rate the game on\n google market.\n Thank You!"));
        // A touch at 500,450 opens the store address; one at 840,530 goes on to level_select.
        Do("touch 500 450 began");
        Assert.True(Printed("open market://details?id=APP_ID_PLACEHOLDER"));
        Do("touch 840 530 began");
        Assert.Equal("level_select", Scene);
    }
}
