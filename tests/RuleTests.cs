/*
 * Checks the rules the jobs rest on, with each test grouping related edge cases: when a level
 * counts as complete and how stars, score and level_clear follow from it, the paddle bounce, gem
 * hp, the bonuses, the music pref, the button input guard, tap against swipe, a submit while
 * signed in, and pause after a loss. Complete is the shared driver: it serves a level, sets the
 * lives lost, breaks the chosen blocks and runs until the completion banner is done.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a fault would hide, related cases together.
/// </summary>
public class RuleTests : Play
{
    // Breaks every block but the barriers and those named, then runs until the banner is done.
    static controller_s Complete(string scene, int lives_lost, params string[] kept)
    {
        controller_s controller = Serve(scene);
        // life_down is set directly on the controller so that the stars can be checked for a given
        // number of lost lives.
        controller.life_down = lives_lost;
        foreach (GameObject block in GameObject.FindGameObjectsWithTag("tag_block").Where(b => b.name != "barrier" && !kept.Contains(b.name)))
            block.SendMessage("hp_down", 10);
        // 370 steps outlast the banner; the JobTests completion was back at level_select after
        // 360.
        Do("run 370");
        return controller;
    }

    [Fact]
    public void Completion_needs_only_barriers_left_gives_stars_by_lives_lost_and_level_clear_only_rises()
    {
        Start("level_select");
        Do("run 1");
        // Keeping block_gem leaves a block other than a barrier, so no banner shows and scene0
        // stays loaded.
        Complete("scene0", 0, "block_gem");
        Assert.Equal("scene0", Scene);
        Assert.Null(Find("level_completed(Clone)"));

        // level_clear 5 is above what scene1 would set, so it must stay at 5; scene19 then raises
        // it to 19.
        PlayerPrefs.SetString("level_clear", "5");
        Complete("scene1", 1);
        // One lost life gives 2 stars, and two lost lives give 1.
        Assert.Equal("2", PlayerPrefs.GetString("star_level1"));
        Assert.Equal("2", PlayerPrefs.GetString("last_completed"));
        Assert.Equal("5", PlayerPrefs.GetString("level_clear"));
        Complete("scene19", 2);
        Assert.Equal("1", PlayerPrefs.GetString("star_level19"));
        Assert.Equal("19", PlayerPrefs.GetString("level_clear"));
        // Each completion adds (level + 1) * 200 + 50 * stars: scene1 gives 400 + 100 and scene19
        // gives 4000 + 50, 4550 in all.
        Assert.Equal(2 * 200 + 50 * 2 + 20 * 200 + 50, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void The_paddle_bounce_angle_follows_the_offset_and_bonus_3_widens_the_catch()
    {
        controller_s controller = Serve();
        ball_s ball = Launch();
        float paddle = Find("platform").transform.position.x;
        Place("ball(Clone)", paddle - 0.3f, 0.2f);
        Do("run 1");
        float offset = paddle - Find("ball(Clone)").transform.position.x;
        // Ball 0.3 left of the paddle: offset 0.3, so the angle is 270 - 30 = 240.
        Assert.Equal(270 - offset * 100, (float)Field(ball, "angle"), 3);

        // The ball is first sent past the top so that it comes down; 0.9 to the right of the
        // paddle it is missed and keeps dir_y -1.
        Place("ball(Clone)", 0, 8.1f);
        Do("run 1");
        Place("ball(Clone)", paddle + 0.9f, 0.3f);
        Do("run 1");
        Assert.Equal(-1f, Field(ball, "dir_y"));

        // With bonus 3 active, the same 0.9 offset is caught: the ball goes back up and its angle
        // stays as it was.
        controller.bonus_index = 3;
        controller.bonus_time = 500;
        float angle = (float)Field(ball, "angle");
        Place("ball(Clone)", paddle + 0.9f, 0.3f);
        Do("run 1");
        Assert.Equal(1f, Field(ball, "dir_y"));
        Assert.Equal(angle, Field(ball, "angle"));
    }

    [Fact]
    public void A_gem_shows_the_texture_of_its_hp_and_breaks_at_zero()
    {
        Start("scene0");
        Do("run 1");
        GameObject gem = Find("block_gem");
        Renderer glass = Get<Renderer>("glass");
        gem.SendMessage("hp_down", 1);
        Assert.Equal("block_gem.texture1", glass.material.mainTexture.name);
        gem.SendMessage("hp_down", 1);
        Assert.Equal("block_gem.texture0", glass.material.mainTexture.name);
        gem.SendMessage("hp_down", 1);
        Do("run 1");
        Assert.Null(Find("block_gem"));
        Assert.NotNull(Find("gem_ef2(Clone)"));
    }

    [Fact]
    public void Bonuses_pin_the_speed_triple_damage_and_the_bomb_counts_down_then_blasts()
    {
        controller_s controller = Serve();
        ball_s ball = Launch();
        controller.bonus_time = 500;
        controller.bonus_index = 7;
        Do("run 1");
        // Bonus 7 pins the speed at 0.05 and bonus 8 at 0.2, each on the next step.
        Assert.Equal(0.05f, ball.speed);
        controller.bonus_index = 8;
        Do("run 1");
        Assert.Equal(0.2f, ball.speed);

        // With bonus 2, one hit takes block1_3 to 0 or below, where a plain hit in JobTests left 1
        // or 2, and its effect renderer is shown.
        controller.bonus_index = 2;
        Place("ball(Clone)", 1, 6);
        Do("run 1");
        Assert.True(Get<block_simple_s>("block1_3").hp <= 0);
        Assert.True(Get<Renderer>("bonus2_ef3").enabled);

        controller.bonus_index = 5;
        // Speed 0 holds the bomb ball at 0,5. The count shows 5 at once and 0 after 249 more
        // steps, 50 steps per number; 50 steps after 0, the blast ends the bonus, sets the speed
        // to 0.1 and leaves the gem at 1 hp.
        ball.speed = 0;
        Place("ball(Clone)", 0, 5);
        Do("run 1");
        Assert.Equal("5", Get<TextMesh>("bonus5_text").text);
        Do("run 249");
        Assert.Equal("0", Get<TextMesh>("bonus5_text").text);
        Do("run 50");
        Assert.Equal(0, controller.bonus_index);
        Assert.Equal(0.1f, ball.speed);
        Assert.NotNull(Find("bonus_bomb_exp(Clone)"));
        Assert.Equal(1, Get<block_gem_s>("block_gem").hp);

        // A bonus_time of 2 runs out in 2 steps and clears bonus_index.
        controller.bonus_index = 8;
        controller.bonus_time = 2;
        Do("run 2");
        Assert.Equal(0, controller.bonus_index);
    }

    [Fact]
    public void Level_music_plays_only_when_the_pref_is_1()
    {
        Start("scene0");
        // The music pref is "" when never set, so no music plays; only "1" starts it within 31
        // steps.
        Do("run 31");
        Assert.False(Get<AudioSource>("controller").isPlaying);
        PlayerPrefs.SetString("music", "1");
        Start("scene0");
        Do("run 31");
        Assert.True(Get<AudioSource>("controller").isPlaying);
    }

    [Fact]
    public void Buttons_ignore_input_for_five_frames_after_they_start()
    {
        Start("menu_base");
        // After 3 steps the first click is ignored and the next one is taken, so the guard ends
        // between the two.
        Do("run 3");
        ClickOn("button_menu");
        Assert.Equal("menu_base", Scene);
        ClickOn("button_menu");
        Assert.Equal("level_select", Scene);
    }

    [Fact]
    public void A_tap_on_the_card_plays_but_a_swipe_does_not()
    {
        Start("level_select");
        // A 200-pixel move between began and ended is a swipe and plays nothing; a 10-pixel move
        // is a tap and loads scene0.
        Do("run 6", "touch 500 300 began", "touch 700 300 ended");
        Assert.Equal("level_select", Scene);
        Do("run 6", "touch 500 300 began", "touch 510 300 ended");
        Assert.Equal("scene0", Scene);
    }

    [Fact]
    public void Submit_when_signed_in_posts_at_once_and_opens_the_leaderboard_sooner()
    {
        Start("level_select");
        Do("run 6");
        // The first submit signs in; 81 steps cover the sign-in and the leaderboard, as in the
        // JobTests submit.
        ClickOn("button_submit");
        Do("run 81");
        Engine.log.Clear();
        PlayerPrefs.SetInt("score", 300);
        // Once signed in, submit posts 300 at once, and the leaderboard opens within 20 steps
        // instead of 81.
        ClickOn("button_submit");
        Assert.Equal(300, id_plugin.best_scores["player"]);
        Do("run 20");
        Assert.True(Printed("open_leaderboard"));
    }

    [Fact]
    public void Pause_after_a_loss_opens_level_select()
    {
        controller_s controller = Serve();
        // With one_lose set to 1, key p must load level_select instead of pausing.
        controller.one_lose = 1;
        Do("key p");
        Assert.Equal("level_select", Scene);
    }
}
