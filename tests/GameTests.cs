using System;
using UnityEngine;
using Xunit;
using static Example;

// One class, so the tests run one at a time over the stand-in's single scene.
public class GameTests {

    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// LoadLevel(0) empties the scene, Build refills it, and one frame runs every Awake and Start
    /// before the test acts.
    /// </summary>
    static void Scene() {
        Application.LoadLevel(0);
        Build();
        Run(1);
    }

    // Runs frames until done, at most 300.
    static void Until(Func<bool> done) {
        for (int i = 0; i < 300 && !done(); i++) Run(1);
    }

    /// <summary>
    /// A mouse z of 10 cancels the camera's z of -10 and lands the bullet's target on z = 0. The
    /// second frame runs the new bullet's Start after the click frame copied it.
    /// </summary>
    static GameObject Fire(float x, float y) {
        Input.mousePosition = new Vector3(x, y, 10);
        Input.mouseButtonDown = true;
        Run(2);
        return Find("Bullet(Clone)");
    }

    [Fact]
    public void Background_layers_jump_past_the_rightmost_in_a_ring_and_a_piece_spawns() {
        Scene();
        Transform layers = Find("Background").transform;
        Run(55);
        Assert.Equal(layers.GetChild(2).position.x + 10, layers.GetChild(0).position.x, 3);
        Assert.Equal(2, layers.GetChild(0).position.y, 3);
        Run(150);
        Assert.Equal(layers.GetChild(1).position.x + 10, layers.GetChild(2).position.x, 3);
        Assert.Equal(layers.GetChild(2).position.x + 10, layers.GetChild(0).position.x, 3);

        Contact("Background", Find("GroundTrigger"));
        Run(1);
        // The background spawner sits at x = 40, so the piece appears there after one frame.
        Assert.Equal(40, Find("BackgroundPiece(Clone)").transform.position.x, 3);
    }

    [Fact]
    public void Backdrop_cross_fades_to_the_next_image_at_each_level() {
        Scene();
        PrefabsSpawner lvl = Find("ObstacleSpawnPoint").GetComponent<PrefabsSpawner>();
        BackgroundScript fade = Find("Backdrop").GetComponent<BackgroundScript>();
        Until(() => lvl.changeBG);
        Run(39);
        Assert.Equal(new[] { "bg0", "bg1" }, new[] { fade.firstBG.sprite.name, fade.spriteRender.sprite.name });
        Assert.Equal(0.104f, fade.spriteRender.color.a, 3);

        Until(() => lvl.nextlvl >= 2);
        Assert.Equal(new[] { "bg1", "bg2" }, new[] { fade.firstBG.sprite.name, fade.spriteRender.sprite.name });
        Assert.True(fade.spriteRender.color.a < 0.001f);

        Until(() => lvl.nextlvl >= 3);
        Run(1);
        Assert.Equal("bg0", fade.firstBG.sprite.name);
    }

    [Fact]
    public void Level_rises_every_levelTime_seconds() {
        Scene();
        PrefabsSpawner lvl = Find("ObstacleSpawnPoint").GetComponent<PrefabsSpawner>();
        // Scene's frame plus 95 makes 96 frames, or 1.92 s, which is short of levelTime 2. Ten
        // more frames reach 2.12 s, raising the level to 1.
        Run(95);
        Assert.Equal(0, lvl.nextlvl);
        Run(10);
        Assert.Equal(1, lvl.nextlvl);
    }

    [Fact]
    public void Click_fires_a_bullet_toward_the_cursor_removed_by_anything_but_the_player_or_off_screen() {
        Scene();
        GameObject bullet = Fire(3, 6);
        Assert.Equal(-5, bullet.transform.position.x, 3);
        Vector2 velocity = bullet.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(16, velocity.x, 3);
        Assert.Equal(12, velocity.y, 3);
        Contact("Bullet(Clone)", Find("Player"));
        Assert.NotNull(Find("Bullet(Clone)"));
        Contact("Bullet(Clone)", Find("GroundTrigger"));
        Assert.Null(Find("Bullet(Clone)"));

        Fire(3, 6).SendMessage("OnBecameInvisible", null);
        Assert.Null(Find("Bullet(Clone)"));
    }

    [Fact]
    public void Kill_zone_0_destroys_anything_and_others_only_the_player_who_dies() {
        Scene();
        Contact("PlayerKillZone", Find("Zombie"));
        Assert.NotNull(Find("Zombie"));
        Contact("KillZone", Find("Zombie"));
        Assert.Null(Find("Zombie"));
        Assert.Null(Find("DeathScreen"));

        PlayerController player = Find("Player").GetComponent<PlayerController>();
        Assert.True(Playing("Step"));
        Contact("KillZone", Find("Player"));
        Assert.Null(Find("Player"));
        // Contact runs outside a frame, so Time.time still holds the moment of death.
        Assert.Equal(Time.time, player.playerDeathTime);
        Assert.NotNull(Find("DeathScreen"));
        Assert.False(Playing("Step"));

        // A rebuilt scene tests the player kill zone, which must also end the game and stop the
        // step sound.
        Scene();
        Contact("PlayerKillZone", Find("Player"));
        Assert.Null(Find("Player"));
        Assert.NotNull(Find("DeathScreen"));
        Assert.False(Playing("Step"));
    }

    [Fact]
    public void Zombie_walks_right_jumps_and_dies_from_a_bullet() {
        Scene();
        GameObject zombie = Find("Zombie");
        EnemyController enemy = zombie.GetComponent<EnemyController>();
        float x = zombie.transform.position.x;
        Run(10);
        // Two units in ten 0.02-second frames is a walk of 10 units a second.
        Assert.Equal(x + 2, zombie.transform.position.x, 3);
        enemy.jump = true;
        Run(2);
        Assert.Equal(10, zombie.GetComponent<Rigidbody2D>().velocity.y, 3);

        Contact("Zombie", Fire(10, 0));
        Assert.True(zombie.GetComponent<Animator>().bools["ZombieDeath"]);
        Assert.Equal(-12.5f, enemy.speed);
        Assert.True(Playing("zs10"));
        Assert.Null(Find("Bullet(Clone)"));
    }

    [Fact]
    public void Only_living_type_0_zombies_speed_up_and_all_stop_when_the_player_dies() {
        Scene();
        PrefabsSpawner lvl = Find("ObstacleSpawnPoint").GetComponent<PrefabsSpawner>();
        EnemyController enemy = Find("Zombie").GetComponent<EnemyController>();
        Until(() => lvl.nextlvl >= 1);
        Assert.Equal(15, enemy.speed);
        // A type-1 zombie keeps its speed of 15 through the second level. After being shot, the
        // zombie keeps -12.5 through the third.
        enemy.zombieType = 1;
        Until(() => lvl.nextlvl >= 2);
        Assert.Equal(15, enemy.speed);
        enemy.zombieType = 0;
        Contact("Zombie", Fire(10, 0));
        Until(() => lvl.nextlvl >= 3);
        Assert.Equal(-12.5f, enemy.speed);

        Contact("KillZone", Find("Player"));
        Run(1);
        Assert.Equal(0, enemy.speed);
    }

    [Fact]
    public void Every_second_death_shows_an_ad_and_quit_and_retry_load_levels() {
        // AppLovin.shown is static and other tests may have raised it, so the count is compared
        // with the value read here.
        int ads = AppLovin.shown;
        for (int death = 0; death < 2; death++)
        {
            Scene();
            Contact("KillZone", Find("Player"));
            Run(1);
        }
        Assert.Equal(ads + 1, AppLovin.shown);

        // LoadLevel(int) records its argument, so presetting 2 lets the assertion show that Retry
        // reloads the same index.
        Application.loadedLevel = 2;
        Find("UIOverlay").GetComponent<GameOverUI>().Retry();
        Assert.Null(Find("UIOverlay"));
        Assert.Equal(2, Application.loadedLevel);
        // Retry emptied the scene, so it is rebuilt before Quit can be reached.
        Scene();
        Find("UIOverlay").GetComponent<GameOverUI>().Quit();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void Ads_set_the_key_initialise_and_preload() {
        // Clearing these statics shows that building and starting the scene sets them again.
        AppLovin.sdkKey = null;
        AppLovin.initialized = AppLovin.preloaded = false;
        Scene();
        Assert.Equal("YOUR_APPLOVIN_SDK_KEY", AppLovin.sdkKey);
        Assert.True(AppLovin.initialized && AppLovin.preloaded);
    }

    [Fact]
    public void Score_is_the_scaled_distance_never_falls_and_the_high_score_is_saved_only_when_beaten() {
        // A stored high score of 0 lets this run's score beat it and be saved.
        PlayerPrefs.SetFloat("HighScore", 0);
        Scene();
        Run(50);
        MeterScore score = Find("UIOverlay").GetComponent<MeterScore>();
        string expected = (Math.Abs(Find("Coba").transform.position.x - Find("Player").transform.position.x) * 0.1f).ToString("F1");
        Assert.Equal("Score: " + expected, score.scoreText.text);
        Assert.Equal("Score: " + expected, score.endscoreText.text);
        Assert.Equal("High Score: " + expected, score.hiScoreText.text);
        Assert.Equal(expected, PlayerPrefs.GetFloat("HighScore").ToString("F1"));
        // Moving Coba onto the player drops the distance to 0, yet the text must keep the earlier,
        // higher score.
        Find("Coba").transform.position = Find("Player").transform.position;
        Run(1);
        Assert.Equal("Score: " + expected, score.scoreText.text);

        // A high score of 1000, not beaten in 50 frames, must stay shown and stored unchanged.
        PlayerPrefs.SetFloat("HighScore", 1000);
        Scene();
        Run(50);
        Assert.Equal("High Score: 1000.0", Find("UIOverlay").GetComponent<MeterScore>().hiScoreText.text);
        Assert.Equal(1000, PlayerPrefs.GetFloat("HighScore"));
    }

    [Fact]
    public void Obstacles_scroll_left_until_the_player_dies() {
        Scene();
        Transform ground = Find("Ground").transform;
        float x = ground.position.x;
        Run(10);
        // The ground moves 2 units left in ten frames and stops once the player is gone.
        Assert.Equal(x - 2, ground.position.x, 3);
        Contact("KillZone", Find("Player"));
        Run(10);
        Assert.Equal(x - 2, ground.position.x, 3);
    }

    [Fact]
    public void Ground_piece_touching_the_ground_trigger_spawns_the_next_piece() {
        Scene();
        PrefabsSpawner spawner = Find("ObstacleSpawnPoint").GetComponent<PrefabsSpawner>();
        Contact("Ground", Find("GroundTrigger"));
        Run(1);
        GameObject piece = Find("Zombie(Clone)") ?? Find("Ground(Clone)");
        // The obstacle spawner is at x = 30 and clears its flag after spawning, as
        // PrefabsSpawner.Update shows.
        Assert.Equal(30, piece.transform.position.x, 3);
        Assert.False(spawner.touchGroundTrigger);
    }

    [Fact]
    public void Platform_turns_back_at_once_and_spike_waits_about_a_second() {
        Scene();
        Transform platform = Find("Platform").transform;
        Transform spike = Find("Spike").transform;
        Run(23);
        // Scene's frame plus 23 makes 24 frames of 0.08 units each, so the platform moves from 0
        // to 1.92 and the spike from 8 to 9.92.
        Assert.Equal(1.92f, platform.position.x, 3);
        Assert.Equal(9.92f, spike.position.x, 3);
        Run(1);
        Assert.Equal(1.84f, platform.position.x, 3);
        // 45 frames are 0.9 s. The spike is then expected to be resting at x = 10 and to leave it
        // within ten more frames.
        Run(45);
        Assert.Equal(10, spike.position.x, 3);
        Run(10);
        Assert.True(spike.position.x < 10);
    }

    [Fact]
    public void Play_Games_is_activated_and_signs_the_player_in() {
        // Clearing Social.localUser shows that starting the scene sets it again and signs the user
        // in.
        Social.localUser = null;
        Scene();
        Assert.True(Social.localUser.authenticated);
    }
}
