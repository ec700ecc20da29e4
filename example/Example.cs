// Builds the game's scene as Unity would load it and plays a short run through the Unity
// stand-in's frame loop, doing the engine's part (contacts) and the player's input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example {

    // GameObjects named and tagged as the scripts look them up; prefabs are kept inactive.
    public static void Build() {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject audio = new GameObject("ZombieAudio");
        // ZombieAudio picks a source by its clip name, so these names must match what the scripts
        // play; PlayerController.Start plays "Step".
        audio.AddComponent<ZombieAudio>().sounds = new[] { Sound(audio, "Step"), Sound(audio, "zs10") };
        new GameObject("PlayGames").AddComponent<PlayGamesScript>();

        // The bullet is a prefab. Its private speed is set by reflection, and it is deactivated so
        // neither GameObject.Find nor the frame loop sees it. PlayerController copies it on each
        // click as "Bullet(Clone)".
        GameObject bullet = Body("Bullet", "Bullet", 0, 0);
        Set(bullet.AddComponent<Bullet>(), "speed", 20f);
        bullet.AddComponent<Rigidbody2D>();
        bullet.SetActive(false);
        GameObject player = Body("Player", "Player", -5, 0);
        player.AddComponent<PlayerController>().bullet = bullet;

        // These are prefabs for the spawners. Because they are inactive, Find("Zombie") skips this
        // one and returns the live zombie built below.
        GameObject zombie = Zombie(Body("Zombie", "Zombie", 0, 0));
        GameObject ground = Ground(Body("Ground", "Ground", 0, 0));
        GameObject piece = Body("BackgroundPiece", "Untagged", 0, 0);
        piece.AddComponent<Obstacle>();
        foreach (GameObject prefab in new[] { zombie, ground, piece }) prefab.SetActive(false);
        // Each spawner copies one of its prefabs at its own x: 30 for obstacles and 40 for
        // background pieces.
        Spawner("ObstacleSpawnPoint", 30, zombie, ground);
        Spawner("BackgroundSpawnPoint", 40, piece);

        // The live scene: a zombie at x = 10, a ground piece, and the GroundTrigger whose collider
        // Main and the tests pass into contacts.
        Zombie(Body("Zombie", "Zombie", 10, 0));
        Ground(Body("Ground", "Ground", 0, -2));
        Body("GroundTrigger", "GroundTrigger", -10, -2);

        // Coba starts at the player's position. The tests expect the score to be a tenth of the x
        // distance between the two, so it starts at 0.
        GameObject coba = new GameObject("Coba");
        coba.transform.position = player.transform.position;
        coba.AddComponent<Obstacle>();
        GameObject ui = new GameObject("UIOverlay");
        ui.AddComponent<Ads>();
        // DeathScreen comes later in the scene and is inactive, so FindObjectOfType<GameOverUI>,
        // called in PlayerController.RestartGame, gets this UIOverlay instance, which holds
        // deathScreen and Menu.
        GameOverUI gameOver = ui.AddComponent<GameOverUI>();
        gameOver.Menu = "Menu";
        MeterScore score = ui.AddComponent<MeterScore>();
        score.scoreText = ui.AddComponent<Text>();
        score.endscoreText = ui.AddComponent<Text>();
        score.hiScoreText = ui.AddComponent<Text>();
        score.player = player.transform;
        score.coba = coba.transform;
        GameObject deathScreen = new GameObject("DeathScreen");
        gameOver.deathScreen = deathScreen.AddComponent<GameOverTextUI>();
        deathScreen.AddComponent<GameOverUI>().type = 1;
        deathScreen.SetActive(false);

        GameObject background = Body("Background", "Untagged", 0, 0);
        background.AddComponent<Obstacle>();
        background.AddComponent<BG2Trigger>().backgroundSize = 10;
        for (int i = 0; i < 3; i++)
        {
            GameObject layer = new GameObject("Layer" + i);
            layer.transform.position = new Vector3(10 * i, 2, 0);
            layer.transform.SetParent(background.transform);
        }
        GameObject backdrop = new GameObject("Backdrop");
        backdrop.AddComponent<SpriteRenderer>();
        BackgroundScript fade = backdrop.AddComponent<BackgroundScript>();
        fade.firstBG = new GameObject("FirstBG").AddComponent<SpriteRenderer>();
        fade.img = new[] { new Sprite { name = "bg0" }, new Sprite { name = "bg1" }, new Sprite { name = "bg2" } };

        // Each platform's end point is 2 units to its right at y = -1. The spike argument is 1
        // only for the Spike.
        Platform("Platform", 0, 0);
        Platform("Spike", 1, 8);
        // The kill zones differ only in destroyerForPlayer. The tests expect 0 to destroy anything
        // and 1 to destroy only the player.
        Body("KillZone", "Untagged", -15, 0).AddComponent<DestroyOther>();
        Body("PlayerKillZone", "Untagged", 5, -3).AddComponent<DestroyOther>().destroyerForPlayer = 1;
    }

    /// <summary>
    /// Every body needs a Collider2D, because Contact sends the other object's collider; without
    /// one it would send null.
    /// </summary>
    static GameObject Body(string name, string tag, float x, float y) {
        GameObject body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(x, y, 0);
        body.AddComponent<Collider2D>();
        return body;
    }

    static GameObject Zombie(GameObject zombie) {
        zombie.AddComponent<EnemyController>();
        zombie.AddComponent<Rigidbody2D>();
        zombie.AddComponent<Animator>();
        return zombie;
    }

    static GameObject Ground(GameObject ground) {
        ground.AddComponent<Obstacle>();
        ground.AddComponent<OnGroundTrigger>();
        return ground;
    }

    /// <summary>
    /// A levelTime of 2 at 0.02 s a frame raises the level about every 100 frames. A y of -2
    /// matches the ground pieces.
    /// </summary>
    static void Spawner(string name, float x, params GameObject[] prefabs) {
        PrefabsSpawner spawner = new GameObject(name).AddComponent<PrefabsSpawner>();
        spawner.transform.position = new Vector3(x, -2, 0);
        spawner.prefabs = prefabs;
        spawner.levelTime = 2;
    }

    static void Platform(string name, int spike, float x) {
        GameObject end = new GameObject(name + "B");
        end.transform.position = new Vector3(x + 2, -1, 0);
        PlatformMovement platform = Body(name, "Untagged", x, -1).AddComponent<PlatformMovement>();
        platform.spike = spike;
        Set(platform, "speed", 4f);
        Set(platform, "transformB", end.transform);
    }

    static AudioSource Sound(GameObject owner, string clip) {
        AudioSource source = owner.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    // Private [SerializeField] fields are set by name, as Unity's scene loading does.
    static void Set(object script, string field, object value) {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    // A contact the physics engine would report: other's collider enters target's trigger.
    public static void Contact(string target, GameObject other) {
        GameObject.Find(target).SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Each frame adds 0.02 s to Time.time, so 50 frames are one second.
    /// </summary>
    public static void Run(int frames) {
        for (int i = 0; i < frames; i++) Engine.Frame(0.02f);
    }

    static void Show(string what) {
        MeterScore score = GameObject.Find("UIOverlay").GetComponent<MeterScore>();
        Console.WriteLine($"t={Time.time:F2}  {what}  [{score.scoreText.text}, {score.hiScoreText.text}]");
    }

    static void Main() {
        Build();
        Run(1);
        Show($"signed in: {Social.localUser.authenticated}; ads ready: {AppLovin.initialized && AppLovin.preloaded}");
        Run(30);
        GameObject zombie = GameObject.Find("Zombie");
        Show($"the world scrolls, the zombie walks to x={zombie.transform.position.x:F1}");

        Input.mousePosition = zombie.transform.position - Camera.main.transform.position;
        Input.mouseButtonDown = true;
        // In the first frame, PlayerController.Update copies the bullet and the button is
        // released. The copy is new to the loop, so its Awake and Start run only in the second
        // frame.
        Run(2);
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        Show($"click: a bullet flies at x-speed {bullet.GetComponent<Rigidbody2D>().velocity.x:F1}");
        Contact("Zombie", bullet);
        Show($"hit: zombie dies {zombie.GetComponent<Animator>().bools["ZombieDeath"]} at speed {zombie.GetComponent<EnemyController>().speed}, zs10 {Playing("zs10")}");

        // PrefabsSpawner spawns only in its next Update after a flag is set, so a frame follows
        // these contacts. Random.Range picks which prefab is copied, hence the two names below.
        Contact("Ground", GameObject.Find("GroundTrigger"));
        Contact("Background", GameObject.Find("GroundTrigger"));
        Run(1);
        GameObject spawned = GameObject.Find("Zombie(Clone)") ?? GameObject.Find("Ground(Clone)");
        Show($"spawned: {spawned.name}, {GameObject.Find("BackgroundPiece(Clone)").name}");

        // After 159 frames, or 3.18 s, the 2-second levelTime has passed once, so nextlvl is 1 and
        // the fade has begun.
        Run(125);
        BackgroundScript fade = GameObject.Find("Backdrop").GetComponent<BackgroundScript>();
        Show($"level {GameObject.Find("ObstacleSpawnPoint").GetComponent<PrefabsSpawner>().nextlvl}: {fade.firstBG.sprite.name} fades to {fade.spriteRender.sprite.name}, alpha {fade.spriteRender.color.a:F2}");
        Transform layers = GameObject.Find("Background").transform;
        Show($"layers at x {layers.GetChild(0).position.x:F1}, {layers.GetChild(1).position.x:F1}, {layers.GetChild(2).position.x:F1}; spike at x {GameObject.Find("Spike").transform.position.x:F2}");

        Contact("PlayerKillZone", GameObject.Find("Player"));
        Run(1);
        Show($"kill zone: death screen {GameObject.Find("DeathScreen") != null}, Step {Playing("Step")}, ads {AppLovin.shown}");

        GameObject.Find("UIOverlay").GetComponent<GameOverUI>().Retry();
        if (GameObject.Find("Player") == null)
        {
            Build();
        }
        Run(20);
        Contact("KillZone", GameObject.Find("Player"));
        Run(1);
        Show($"retry, second death: death screen {GameObject.Find("DeathScreen") != null}, ads {AppLovin.shown}");

        GameObject.Find("UIOverlay").GetComponent<GameOverUI>().Quit();
        Console.WriteLine("quit: loaded " + Application.loadedLevelName);
    }

    /// <summary>
    /// Array.Find gives null when no source has that clip name, and reading isPlaying then throws.
    /// </summary>
    public static bool Playing(string clip) {
        return Array.Find(GameObject.Find("ZombieAudio").GetComponent<ZombieAudio>().sounds, s => s.clip.name == clip).isPlaying;
    }
}
