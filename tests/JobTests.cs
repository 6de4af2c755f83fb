// One test a job of the game, then the rules they rest on, through the example's scenes.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        Game.register();
        AndroidJavaObject.calls.Clear();
        Player.paused = false;
    }

    // Loads the scene and runs its Start.
    static void load(string scene)
    {
        Application.LoadLevel(scene);
        run(2 * Game.frame);
    }

    static void run(float seconds)
    {
        for (float t = 0; t < seconds - 0.001f; t += Game.frame)
        {
            Application.Frame(Game.frame);
        }
    }

    // Runs until the condition holds, for 5 s at most.
    static void until(Func<bool> condition)
    {
        for (int i = 0; i < 250 && !condition(); i++)
        {
            Application.Frame(Game.frame);
        }
        Assert.True(condition());
    }

    static void click(string caption)
    {
        GUI.pressed = caption;
        Application.Frame(Game.frame);
    }

    static void key()
    {
        Input.anyKey = true;
        Application.Frame(Game.frame);
    }

    static void send(string method, string text)
    {
        GameObject.Find("shipgame").SendMessage(method, text);
        Application.Frame(Game.frame);
    }

    static Transform ship
    {
        get { return GameObject.Find("shipgame").transform; }
    }

    static T[] all<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }

    // Level1 with the meteors held still out of the way and Enemy2 held still; returns the first meteor.
    static Enemy level1()
    {
        load("Level1");
        foreach (Enemy e in all<Enemy>())
        {
            e.minspeed = e.maxspeed = e.addspeed = 0;
            e.transform.position = new Vector3(10, 0, 0);
            e.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        }
        all<Enemy2>()[0].enemyspeed = 0;
        return all<Enemy>()[0];
    }

    [Fact]
    public void menu_asks_the_activity_and_starts_level1_on_yes_only()
    {
        load("MainScene");
        Assert.Equal(new[] { "mainbackground", "逃离太阳系(重力感应3D版)", "[开始游戏]", "[退出游戏]" }, GUI.drawn);
        click("开始游戏");
        Assert.Equal(new[] { "getpoint()" }, AndroidJavaObject.calls);
        send("getmessage", "no");
        Assert.Equal("MainScene", Application.loadedLevelName);
        send("getmessage", "yes");
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void quit_button_quits()
    {
        load("MainScene");
        click("退出游戏");
        Assert.True(Application.quit);
        Application.quit = false;
    }

    [Fact]
    public void tilt_moves_the_ship_at_its_speed_and_other_text_stops_it()
    {
        level1();
        send("getvalue", "right");
        run(0.2f);
        float x = ship.position.x;
        Assert.Equal(0.02f * 2 + 0.2f * 2, x, 3);
        send("getvalue", "");
        run(0.2f);
        Assert.Equal(x, ship.position.x);
        send("getvalue", "left");
        run(0.2f);
        Assert.True(ship.position.x < x);
    }

    [Fact]
    public void ship_stays_within_the_bounds()
    {
        level1();
        send("getvalue", "right");
        run(1);
        Assert.Equal(1.2f, ship.position.x);
        send("getvalue", "left");
        run(2);
        Assert.Equal(-1.2f, ship.position.x);
    }

    [Fact]
    public void ship_fires_every_015s_from_one_height_above_and_shots_end_at_29()
    {
        level1();
        Assert.Equal(-2 + 0.3f, all<Projectile>()[0].transform.position.y);
        run(0.35f);
        Assert.Equal(3, all<Projectile>().Length);
        run(2);
        Assert.All(all<Projectile>(), p => Assert.True(p.transform.position.y < 2.9f));
        Assert.True(all<Projectile>().Length <= 8);
    }

    [Fact]
    public void meteor_falls_and_respawns_at_the_top_as_a_miss_costing_2()
    {
        Enemy meteor = level1();
        meteor.minspeed = meteor.maxspeed = 1;
        meteor.transform.position = new Vector3(5, -3, 0);
        run(0.2f);
        Assert.Equal(-3.2f, meteor.transform.position.y, 3);
        int missed = Player.missed;
        Player.score = 10;
        until(() => meteor.transform.position.y > 0);
        Vector3 p = meteor.transform.position, size = meteor.transform.localScale;
        Assert.Equal(2.55f, p.y);
        Assert.InRange(p.x, -1.2f, 1.2f);
        Assert.InRange(size.x, 0.2f, 0.8f);
        Assert.Equal(missed + 1, Player.missed);
        Assert.Equal(8, Player.score);
    }

    [Fact]
    public void a_miss_never_takes_the_score_below_0()
    {
        Enemy meteor = level1();
        Player.score = 1;
        meteor.setposition();
        Assert.Equal(0, Player.score);
    }

    [Fact]
    public void shot_halves_a_meteor_above_05_then_respawns_it_and_speeds_it_up()
    {
        Enemy meteor = level1();
        meteor.addspeed = 0.5f;
        meteor.transform.position = new Vector3(0, 0, 0);
        meteor.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        int score = Player.score, missed = Player.missed;
        until(() => Player.hitnumber == 1);
        Assert.Equal(score + 10, Player.score);
        Assert.Equal(0.4f, meteor.transform.localScale.x);
        Assert.Equal(0.5f, meteor.maxspeed);
        Assert.Equal(0.5f, meteor.minspeed);
        Assert.Single(all<Transform>(), t => t.name == "explosion(Clone)");
        Assert.All(all<Projectile>(), p => Assert.True(p.transform.position.y < -0.2f));
        meteor.minspeed = meteor.maxspeed = 0;
        until(() => Player.hitnumber == 2);
        Assert.Equal(2.55f, meteor.transform.position.y);
        Assert.Equal(missed + 1, Player.missed);
        Assert.Equal(score + 10 + 10 - 2, Player.score);
    }

    [Fact]
    public void rocket_button_launches_a_rocket_that_scores_100_and_respawns_the_meteor()
    {
        Enemy meteor = level1();
        // Off the shots' line but in the wider rocket's.
        meteor.transform.position = new Vector3(0.17f, -1, 0);
        int score = Player.score, hits = Player.hitnumber;
        click("火箭");
        Assert.Single(all<Rocketf>());
        until(() => all<Rocketf>().Length == 0);
        Assert.Equal(score + 100 - 2, Player.score);
        Assert.Equal(hits, Player.hitnumber);
        Assert.Equal(2.55f, meteor.transform.position.y);
    }

    [Fact]
    public void hit_ship_explodes_loses_a_life_blinks_and_the_last_life_reports_the_results()
    {
        Enemy meteor = level1();
        meteor.transform.position = ship.position = new Vector3(0.5f, -2, 0);
        run(Game.frame);
        Assert.False(ship.renderer.enabled);
        Assert.Equal(new Vector3(0, -2, 0), ship.position);
        Assert.Equal(2.55f, meteor.transform.position.y);
        Assert.Single(all<Transform>(), t => t.name == "explosion(Clone)");
        run(1.52f);
        Assert.Equal(1, Player.lives);
        until(() => !ship.renderer.enabled);
        run(2);
        Assert.True(ship.renderer.enabled);
        meteor.transform.position = ship.position;
        run(Game.frame);
        // The respawned meteor is moved out of the shots still in flight.
        meteor.transform.position = new Vector3(10, 0, 0);
        Player.score = 50;
        Player.missed = 5;
        Player.hitnumber = 3;
        run(1.52f);
        Assert.Equal(0, Player.lives);
        Assert.Equal(new[] { "Getdirection(50, 10, 30)" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void a_life_goes_only_after_the_wait_and_hits_are_ignored_while_blinking()
    {
        Enemy meteor = level1();
        meteor.transform.position = ship.position;
        run(1.48f);
        Assert.Equal(2, Player.lives);
        run(0.06f);
        Assert.Equal(1, Player.lives);
        meteor.transform.position = ship.position;
        run(1.6f);
        Assert.Equal(1, Player.lives);
    }

    [Fact]
    public void again_replays_the_level_with_scores_reset_and_other_answers_go_to_the_menu()
    {
        level1();
        Player.score = 99;
        Player.hitnumber = 9;
        send("againgame", "again");
        run(Game.frame);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(0, Player.score);
        Assert.Equal(0, Player.hitnumber);
        send("againgame", "no");
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void hud_shows_the_scores_and_pause_freezes_ship_firing_and_meteors()
    {
        Enemy meteor = level1();
        meteor.minspeed = meteor.maxspeed = 1;
        Enemy2 enemy2 = all<Enemy2>()[0];
        enemy2.enemyspeed = 1;
        Player.score = 7;
        run(Game.frame);
        Assert.Equal(new[] { "Score:7", "Lives:2", "Missed:" + Player.missed, "[暂停]", "[继续]", "[火箭]" }, GUI.drawn);
        click("暂停");
        send("getvalue", "right");
        float y = meteor.transform.position.y, y2 = enemy2.transform.position.y;
        int shots = all<Projectile>().Length;
        run(0.5f);
        Assert.Equal(0, ship.position.x);
        Assert.Equal(y, meteor.transform.position.y);
        Assert.Equal(y2, enemy2.transform.position.y);
        Assert.Equal(shots, all<Projectile>().Length);
        click("继续");
        run(0.2f);
        Assert.True(ship.position.x > 0);
        Assert.True(meteor.transform.position.y < y);
        Assert.True(all<Projectile>().Length > shots);
    }

    [Fact]
    public void second_enemy_falls_left_of_the_play_area_and_shows_above_10()
    {
        level1();
        Enemy2 enemy2 = all<Enemy2>()[0];
        Assert.False(enemy2.renderer.enabled);
        enemy2.enemyspeed = 1;
        enemy2.transform.position = new Vector3(-5, -3.2f, 0);
        int missed = Player.missed;
        Player.number = 11;
        until(() => enemy2.transform.position.y > 0);
        Player.number = 1;
        Assert.InRange(enemy2.transform.position.x, -12.3f, -3.9f);
        Assert.Equal(1.55f, enemy2.transform.position.y);
        Assert.Equal(missed + 1, Player.missed);
        Assert.True(enemy2.renderer.enabled);
    }

    [Fact]
    public void stars_scroll_down_and_wrap_to_the_top()
    {
        level1();
        Transform stars = all<Stars>()[0].transform;
        stars.position = new Vector3(0, -7.3f, 0);
        run(0.2f);
        Assert.Equal(-7.4f, stars.position.y, 3);
        until(() => stars.position.y > 0);
        Assert.Equal(9.9f, stars.position.y);
    }

    [Fact]
    public void win_screen_resets_lives_and_scores_on_any_key()
    {
        load("Win");
        Assert.Equal(new[] { "winbackground" }, GUI.drawn);
        Player.score = Player.missed = 5;
        key();
        Assert.Equal((3, 0, 0), (Player.lives, Player.score, Player.missed));
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void lose_screen_goes_to_the_menu_on_any_key()
    {
        load("Lose");
        Assert.Equal(new[] { "Losebackbround" }, GUI.drawn);
        run(0.1f);
        Assert.Equal("Lose", Application.loadedLevelName);
        key();
        Assert.Equal("MainScene", Application.loadedLevelName);
    }
}
