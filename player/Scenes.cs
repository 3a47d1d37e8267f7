// The game's scenes, built in code as the engine's scene files would hold them: one builder a
// scene, registered with the stand-in engine's scene loading. Art and sound are blank placeholders
// named after their object and field.
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene in code when Engine.build is called. Every field a script is wired to is set
/// here, before the scene's first frame runs Start.
/// </summary>
public static class Scenes
{
    // Build order, which Application.loadedLevel counts in.
    public static readonly string[] order = new[] { "splash", "menu_base", "level_select" }
        .Concat(Enumerable.Range(0, 20).Select(n => "scene" + n)).Append("rateme").ToArray();

    /// <summary>
    /// Fixes the screen and platform the scripts read: a 1000 by 600 window inside a 1920 by 1080
    /// desktop, on the web player.
    /// </summary>
    public static void Register(string user)
    {
        Engine.scenes = order;
        // Engine.Load accepts only names in order, and then calls Build with that name.
        Engine.build = Build;
        Application.platform = RuntimePlatform.WindowsWebPlayer;
        Screen.width = 1000;
        Screen.height = 600;
        Screen.fullScreen = false;
        Screen.currentResolution = new Resolution { width = 1920, height = 1080 };
        // The user name from the command line, or "player", is handed to id_plugin through a
        // static field.
        id_plugin.user = user;
    }

    /// <summary>
    /// Any name outside the four handled here (in practice scene0 to scene19) gets the one shared
    /// Level layout.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "splash")
        {
            GameObject splash = new GameObject("splash");
            Add<splash_s>(splash);
            Add<splash_logo_s>(splash);
        }
        else if (scene == "menu_base") Menu();
        else if (scene == "level_select") LevelSelect();
        else if (scene == "rateme")
        {
            Add<rateme_back_drawer_s>(new GameObject("rateme_back_drawer"));
            Add<rateme_s>(new GameObject("rateme"));
            Add<rateme_continue_s>(new GameObject("rateme_continue"));
        }
        else Level();
    }

    static void Menu()
    {
        // Add returns the component, so its fields can be set on the same line.
        Add<AudioSource>(new GameObject("back_drawer")).clip = new AudioClip("back_drawer.clip");
        Add<button_menu_s>(new GameObject("button_menu"));
        // The settings panel is a prefab and is not live. It is not in Engine.objects,
        // GameObject.Find cannot see it, and its scripts do not run until something instantiates
        // it.
        Add<button_setting_s>(new GameObject("button_setting")).setting_set = SettingSet();
        Add<button_login_s>(new GameObject("button_login"));
        Add<highscore_s>(new GameObject("highscore"));
        Add<score_text_s>(new GameObject("score_text"));
        Add<y8_logo_s>(new GameObject("y8_logo"));
        Add<button_id_logo_s>(new GameObject("id_logo"));
        Add<new_games_s>(new GameObject("new_games"));
        Add<button_fullscreen2_s>(new GameObject("button_fullscreen2"));
        Add<id_plugin>(new GameObject("id_plugin"));
    }

    static void LevelSelect()
    {
        GameObject selecter = new GameObject("level_selecter");
        Add<AudioSource>(selecter).clip = new AudioClip("level_selecter.clip");
        level_selecter_s cards = Add<level_selecter_s>(selecter);
        cards.sound_selecter = Prefab("sound_selecter");
        cards.sound_mission_select = Prefab("sound_mission_select");
        Add<arrow_left_s>(new GameObject("arrow_left"));
        Add<arrow_right_s>(new GameObject("arrow_right"));
        Add<button_play_s>(new GameObject("button_play"));
        Add<level_select_back_s>(new GameObject("back"));
        Add<button_return_s>(new GameObject("button_return"));
        Add<button_leaderboard_s>(new GameObject("button_leaderboard"));
        Add<button_submit_s>(new GameObject("button_submit"));
        Add<id_plugin>(new GameObject("id_plugin"));
    }

    // The same plain layout for every level: a field from x -4 to 4 and y 0 to 8, six blocks.
    static void Level()
    {
        // The camera sits at z -10 looking along +z, so the field at z 0 is 10 units in front of
        // it.
        Add<Camera>(Object("camera", 0, 1, -10));
        // These are marker objects with no components; only their names and positions carry the
        // field edges.
        Object("corner_left", -4, 0);
        Object("corner_right", 4, 0);
        Object("corner_top", 0, 8);
        Add<arrow_s>(new GameObject("arrow"));
        Add<fps_s>(new GameObject("fps"));

        // One bonus prefab is shared by every block below.
        GameObject bonus = Prefab("bonus");
        Add<bonus_s>(bonus);
        Add<ObjectSpin>(bonus).DegreesY = 90;
        // Blocks sit along y 6 at x -3, -1, 1 and 3, with hp 1, 2, 3 and 2.
        Block("block1", -3, 6, 1, bonus);
        Block("block1_2", -1, 6, 2, bonus);
        Block("block1_3", 1, 6, 3, bonus);
        Block("wooden_block", 3, 6, 2, bonus);
        // The gem sits above the row at y 7.2. It carries tag_block, so searches by that tag find
        // it along with the blocks.
        GameObject gem = Object("block_gem", 0, 7.2f, 0, "tag_block");
        block_gem_s gem_s = Add<block_gem_s>(gem);
        gem_s.hp = 3;
        gem_s.ef = Child(gem, "ef");
        gem_s.glass = Child<Renderer>(gem, "glass");
        // Add fills only Texture2D and Texture2D[] fields, so this two-picture array is made here
        // by hand.
        gem_s.texture = new Texture[] { new Texture2D("block_gem.texture0"), new Texture2D("block_gem.texture1") };
        gem_s.gem_ef1 = Prefab("gem_ef1");
        gem_s.gem_ef2 = Prefab("gem_ef2");
        gem_s.sound_gem_break = Prefab("sound_gem_break");
        Object("barrier", -2.5f, 3.5f, 0, "tag_block");

        GameObject controller = new GameObject("controller");
        Add<AudioSource>(controller);
        controller_s c = Add<controller_s>(controller);
        c.life = 4;
        // Five music clips, named controller.mus0 to controller.mus4.
        c.mus = Enumerable.Range(0, 5).Select(n => new AudioClip("controller.mus" + n)).ToArray();
        // The ball is a prefab; its instantiated copy is named "ball(Clone)", the name
        // button_ball_start_s looks for.
        c.ball = Ball();
        c.button_ball_start = Prefab<button_ball_start_s>("button_ball_start");
        c.platform = Prefab<platform_s>("platform");
        c.platform_end = PlatformEnd();
        c.level_completed = Prefab("level_completed");
        // level_completed is assigned above and gets its script here; both refer to the same
        // prefab object.
        level_completed_s completed = Add<level_completed_s>(c.level_completed);
        completed.final_exp = Prefab("final_exp");
        completed.sound_complete = Prefab("sound_complete");
        completed.completed_star = Prefab("completed_star");
        Add<completed_star_s>(completed.completed_star).sound_star = Prefab("sound_star");
        c.lose_text = Prefab("lose_text");
        lose_text_s lose = Add<lose_text_s>(c.lose_text);
        lose.button_try_again = Prefab<button_try_again_s>("button_try_again");
        lose.button_exit2 = Prefab<button_exit2_s>("button_exit2");
        lose.new_games = Prefab<new_games_s>("new_games");
        lose.y8_logo = Prefab<y8_logo_s>("y8_logo");
        lose.id_logo = Prefab<button_id_logo_s>("id_logo");
        c.ready_text = Prefab<ready_text_s>("ready_text");
        c.go_text = Prefab<go_text_s>("go_text");
        c.fullscreen_button = Prefab<button_fullscreen2_s>("button_fullscreen2");
        c.empty_obj = Prefab("empty_obj");
        // Placed on the left field edge, where corner_left stands.
        c.empty_obj.transform.position = new Vector3(-4, 0, 0);

        button_pause_s pause = Add<button_pause_s>(new GameObject("button_pause"));
        pause.button_menu = Prefab<button_menu_s>("button_menu");
        // The one panel serves as both the pause button's continue target and its settings set.
        pause.button_continue = pause.setting_set = SettingSet();
    }

    /// <summary>
    /// Each block is a live object with tag_block at (x, y, 0). It gets its own three effect
    /// prefabs but shares the one bonus.
    /// </summary>
    static void Block(string name, float x, float y, float hp, GameObject bonus)
    {
        block_simple_s block = Add<block_simple_s>(Object(name, x, y, 0, "tag_block"));
        block.hp = hp;
        block.block_ef1 = Prefab("block_ef1");
        block.block_ef2 = Prefab("block_ef2");
        block.block_ef3 = Prefab("block_ef3");
        block.bonus = bonus;
    }

    static GameObject Ball()
    {
        GameObject ball = Prefab("ball");
        // The tag is set on the prefab before any copy is made, and Instantiate carries the tag
        // over to each copy.
        ball.tag = "tag_ball";
        Add<Renderer>(ball);
        ball_s b = Add<ball_s>(ball);
        // Child<T> returns the child GameObject, not the component, so the next line fetches the
        // emitter to switch it on.
        b.ef1 = Child<ParticleEmitter>(ball, "ef1");
        b.ef1.GetComponent<ParticleEmitter>().emit = true;
        b.ef2 = Child<ParticleEmitter>(ball, "ef2");
        Add<ball_ef_s>(b.ef2);
        b.mesh2 = Child<Renderer>(ball, "mesh2");
        b.bonus2_ef1 = Child<ParticleEmitter>(ball, "bonus2_ef1");
        b.bonus2_ef2 = Child<ParticleEmitter>(ball, "bonus2_ef2");
        b.bonus2_ef3 = Child<Renderer>(ball, "bonus2_ef3");
        b.bonus2_ef4 = Child<Renderer>(ball, "bonus2_ef4");
        b.bonus_bomb = Child<Renderer>(ball, "bonus_bomb");
        b.bonus5_ef = Child<Renderer>(ball, "bonus5_ef");
        b.bonus5_text = Child<Renderer>(ball, "bonus5_text");
        Add<TextMesh>(b.bonus5_text);
        // Every public GameObject field of ball_s that is still null after the wiring above
        // becomes a prefab named after the field. This must come last so it does not replace the
        // children set by hand.
        foreach (FieldInfo field in typeof(ball_s).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(b) == null))
            field.SetValue(b, Prefab(field.Name));
        return ball;
    }

    static GameObject PlatformEnd()
    {
        GameObject end = Prefab("platform_end");
        platform_end_s debris = Add<platform_end_s>(end);
        // Four pieces are spaced 0.3 apart and centred on the end: n * 0.3 - 0.45 gives x -0.45,
        // -0.15, 0.15 and 0.45.
        for (int n = 0; n < 4; n++) Child(end, "piece" + n).transform.localPosition = new Vector3(n * 0.3f - 0.45f, 0, 0);
        debris.flare = Prefab<flare_s>("flare");
        debris.exp = Prefab("exp");
        debris.platform_exp = Prefab("platform_exp");
        return end;
    }

    // The settings panel, opened on the menu and as the pause panel in a level.
    static GameObject SettingSet()
    {
        GameObject set = Prefab("setting_set");
        // Copies made by Instantiate keep this tag.
        set.tag = "tag_setting";
        Add<button_setting_continue_s>(Child(set, "setting_continue"));
        Add<button_setting_music_s>(Child(set, "setting_music"));
        Add<button_setting_fullscreen_s>(Child(set, "setting_fullscreen"));
        Add<button_setting_exit_s>(Child(set, "setting_exit"));
        return set;
    }

    /// <summary>
    /// Makes a live object, so it is in the scene from the moment the builder runs.
    /// </summary>
    static GameObject Object(string name, float x, float y, float z = 0, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// The prefab is not live: scripts added to it never run and Find never sees it. Only its
    /// instantiated copies take part in frames.
    /// </summary>
    static GameObject Prefab(string name) => Engine.Prefab(name);

    static GameObject Prefab<T>(string name) where T : Component, new()
    {
        GameObject prefab = Engine.Prefab(name);
        Add<T>(prefab);
        return prefab;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Parenting a new live object to a prefab makes the child not live too, so a prefab's
        // children stay out of the scene; under a live parent the child stays live. Its local
        // position stays zero, so it sits at the parent's position.
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Child<T>(GameObject parent, string name) where T : Component, new()
    {
        GameObject child = Child(parent, name);
        Add<T>(child);
        return child;
    }

    // Adds the component with a blank placeholder in each picture it has none for.
    static T Add<T>(GameObject o) where T : Component, new()
    {
        // A Texture2D[] field that already holds an array keeps its length, and each slot gets a
        // placeholder: object "menu" with a two-slot field "img" gets "menu.img0" and "menu.img1".
        // A null Texture2D field gets "menu.img", and one that is already set is left as it is.
        T component = o.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture2D) || f.FieldType == typeof(Texture2D[])))
            if (field.FieldType == typeof(Texture2D[]) && field.GetValue(component) is Texture2D[] images)
                for (int n = 0; n < images.Length; n++) images[n] = new Texture2D($"{o.name}.{field.Name}{n}");
            else if (field.GetValue(component) == null)
                field.SetValue(component, new Texture2D($"{o.name}.{field.Name}"));
        return component;
    }
}
