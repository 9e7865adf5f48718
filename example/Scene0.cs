// Scene 0 of the game, built in code as the Inspector wires it in Unity, for the stand-in engine
// (stubs/UnityEngine). Art is blank: materials and sprites with names only.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scene0
{
    // Where DailyRewards asks the time; Program sets it from a setting.
    public static string timeUrl = "http://127.0.0.1:8765/getdate.php";

    /// <summary>
    /// SetActive comes after parenting, and activeInHierarchy also checks the parents, so anything
    /// made under an inactive object stays hidden even when its own flag is on.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static GameObject Solid(string name, Transform parent, string tag, Vector3 at)
    {
        GameObject g = Make(name, parent);
        g.tag = tag;
        // Set after parenting, so the position is relative to the parent: a spike at (1, 1, 4) in
        // a stage sits 4 along z from that stage's own origin.
        g.transform.localPosition = at;
        g.AddComponent<Renderer>();
        g.AddComponent<Collider>();
        return g;
    }

    /// <summary>
    /// from is included and to is not: 0 to 10 makes blocks at z 0, 2, 4, 6 and 8, five in all;
    /// each may get a crystal when its CrystalSpawner starts.
    /// </summary>
    static void Blocks(Transform parent, int from, int to)
    {
        for (int z = from; z < to; z += 2)
            Solid("Block", parent, "Untagged", new Vector3(0f, 0f, z)).AddComponent<CrystalSpawner>();
    }

    /// <summary>
    /// A prefab stays out of the scene, so its blocks' spawners run only in the copies that
    /// Instantiate makes.
    /// </summary>
    static GameObject Stage(string name, float length)
    {
        GameObject g = Engine.Prefab(name);
        g.AddComponent<Stage>().length = length;
        Blocks(g.transform, 0, 10);
        return g;
    }

    static void SkinButton(string name, Transform parent, string type, int id, int price)
    {
        Text t = Label(name, parent);
        Skin s = t.gameObject.AddComponent<Skin>();
        s.type = type;
        s.id = id;
        s.price = price;
        // Price 0 marks the skin free; here that is Ball0 and Map0.
        s.free = price == 0;
        // The button's own label is where the price is written.
        s.priceText = t;
    }

    /// <summary>
    /// Runs inside Engine.Load, which holds Awake back until it returns; then only scripts on
    /// active objects wake, and those under the objects made inactive here wait until something
    /// turns them on.
    /// </summary>
    public static void Build()
    {
        Make("Music").AddComponent<AudioSource>().gameObject.AddComponent<DDL>();
        SDKManager sdk = Make("SDKManager").AddComponent<SDKManager>();
        sdk.m_SDKType = SDKType.AD;
        sdk.UpdateToQuit = true;

        GameObject menuUI = Make("MenuUI");
        menuUI.AddComponent<Animator>();
        Text highScore = Label("HighScore", menuUI.transform);
        Text crystalsInMenu = Label("CrystalsInMenu", menuUI.transform);
        Image musicButton = Make("MusicButton", menuUI.transform).AddComponent<Image>();
        GameObject shopButton = Label("ShopButton", menuUI.transform, "Shop").gameObject;
        Button collect = Label("Collect", menuUI.transform, "Collect").gameObject.AddComponent<Button>();
        Text timer = Label("Timer", menuUI.transform);

        GameObject shopUI = Make("ShopUI", null, false);
        shopUI.AddComponent<Animator>();
        Text crystalsInShop = Label("CrystalsInShop", shopUI.transform);
        SkinButton("Ball0", shopUI.transform, "ball", 0, 0);
        SkinButton("Ball1", shopUI.transform, "ball", 1, 100);
        SkinButton("Map0", shopUI.transform, "map", 0, 0);
        SkinButton("Map1", shopUI.transform, "map", 1, 150);
        // Label makes it active, and then it is turned off, so it stays hidden even after ShopUI
        // is shown, until something turns it on.
        GameObject freeCoins = Label("FreeCoins", shopUI.transform, "Watch a video: +50").gameObject;
        freeCoins.SetActive(false);

        GameObject gameUI = Make("GameUI", null, false);
        Text score = Label("Score", gameUI.transform);
        Text crystalsInGame = Label("CrystalsInGame", gameUI.transform);
        GameObject gameOverUI = Make("GameOverUI", null, false);
        Text slogan = Label("Slogan", gameOverUI.transform);
        GameObject gifts = Make("Gifts", null, false);
        gifts.AddComponent<Animator>();
        var days = new Text[5];
        // Named Day1 to Day5, from index i + 1.
        for (int i = 0; i < days.Length; i++) days[i] = Label("Day" + (i + 1), gifts.transform);
        GameObject explosion = Make("Explosion", gifts.transform, false);
        Label("SharePanel", null, "Share");

        ScoreManager scoreManager = Make("ScoreManager").AddComponent<ScoreManager>();
        scoreManager.scoreInGame = score;
        scoreManager.highScoreMenu = highScore;
        scoreManager.crystalsInGame = crystalsInGame;

        Main main = Make("Main").AddComponent<Main>();
        main.musicOn = new Sprite { name = "MusicOn" };
        main.musicOff = new Sprite { name = "MusicOff" };
        main.musicButton = musicButton;
        main.crystalsInMenu = crystalsInMenu;
        main.crystalsInShop = crystalsInShop;
        main.menuUI = menuUI;
        main.shopUI = shopUI;

        Shop shop = Make("Shop").AddComponent<Shop>();
        shop.ballSkins = new[] { new Material { name = "Ball0" }, new Material { name = "Ball1" } };
        shop.mapSkins = new[] { new Material { name = "Map0" }, new Material { name = "Map1" } };
        shop.freeCoinsPanel = freeCoins;
        shop.container = shopButton;

        DailyRewards daily = Make("DailyRewards").AddComponent<DailyRewards>();
        daily.panel = gifts;
        daily.explosion = explosion;
        daily.timerText = timer;
        daily.collectText = collect;
        daily.dayTexts = days;
        // Read when the scene is built, so timeUrl has to be set before Engine.Start.
        daily.url = timeUrl;

        Make("FBLog").AddComponent<FBLog>();
        Make("Icons").AddComponent<IconPreview>().icons = new[] { new Sprite { name = "IconRound" }, new Sprite { name = "IconSquare" } };

        // The crystal prefab that CrystalSpawner copies through GameManager.crystal; its collider
        // is a trigger, so the host's touch on a crystal sends OnTriggerEnter.
        GameObject crystal = Engine.Prefab("Crystal");
        crystal.AddComponent<Pickable>();
        crystal.AddComponent<Rotator>();
        crystal.AddComponent<Renderer>();
        crystal.AddComponent<Collider>().isTrigger = true;
        GameObject crystalEffect = Engine.Prefab("CrystalEffect");
        crystalEffect.AddComponent<Renderer>();
        GameObject deathParticle = Engine.Prefab("DeathParticle");
        deathParticle.AddComponent<ParticleSystemRenderer>();

        GameObject stage1 = Stage("Stage1", 10f);
        Solid("Spike", stage1.transform, "death", new Vector3(1f, 1f, 4f));
        Solid("SpeedPad", stage1.transform, "speed", new Vector3(-1f, 0.5f, 8f));
        GameObject stage2 = Stage("Stage2", 10f);
        Mover mover = Solid("MovingSpike", stage2.transform, "death", new Vector3(-2f, 1f, 4f)).AddComponent<Mover>();
        mover.min = 0;
        mover.max = 3;
        Solid("Spinner", stage2.transform, "Untagged", new Vector3(0f, 1f, 8f)).AddComponent<Rotator>();
        GameObject stage3 = Stage("Stage3", 12f);
        // Kinematic with gravity off, so Engine's Rigidbody step skips it and it stays put until
        // some script changes the body.
        GameObject fallingBlock = Solid("FallingBlock", stage3.transform, "Untagged", new Vector3(0f, 0f, 10f));
        fallingBlock.AddComponent<Gravity>();
        Rigidbody fallingBody = fallingBlock.AddComponent<Rigidbody>();
        fallingBody.useGravity = false;
        fallingBody.isKinematic = true;
        GameObject lanes = Make("Lanes", stage3.transform);
        lanes.transform.localPosition = new Vector3(0f, 1f, 6f);
        Position position = lanes.AddComponent<Position>();
        position.min = -2;
        position.max = 3;
        // The three spikes share one local spot, at the lane holder's (0, 1, 6) within the stage.
        for (int i = 0; i < 3; i++) Solid("LaneSpike", lanes.transform, "death", new Vector3(0f, 0f, 0f));

        GameObject recordMesh = Make("RecordMesh");
        recordMesh.AddComponent<Renderer>();
        // Named and tagged Player, since the host finds the ball by that name; with gravity off it
        // moves only by its velocity until the host's fall command turns gravity on.
        GameObject player = Solid("Player", null, "Player", new Vector3(0f, 1f, 0f));
        player.AddComponent<Rigidbody>().useGravity = false;
        Player ball = player.AddComponent<Player>();
        ball.speed = 6f;
        ball.deathParticle = deathParticle;

        GameManager gm = Make("GameManager").AddComponent<GameManager>();
        // Seven live blocks at z -4 to 8; their spawners read gm.crystal in Start, which runs in a
        // frame after Build returns, so the crystal set below is already there.
        Blocks(gm.transform, -4, 10);
        // The stages are prefabs; only their copies enter the scene.
        gm.stages = new List<GameObject> { stage1, stage2, stage3 };
        gm.player = player;
        gm.menuUI = menuUI;
        gm.gameUI = gameUI;
        gm.crystal = crystal;
        gm.crystalEffect = crystalEffect;
        gm.recordMesh = recordMesh;
        gm.shop = shop;
        gm.gameoverStrings = new[] { "So close!", "Try again!", "Nice run!" };
        gm.gameOverSlogan = slogan;
        gm.gameOverUI = gameOverUI;
    }
}
