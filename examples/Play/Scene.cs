// The game's scene, built in code as the editor's scene file would hold it: every object the
// scripts find by name, tag or child index, with the inspector fields set. Sprites and clips are
// blank placeholders with a name and a size or length.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build returns an instance holding the main objects and the controller script.
/// </summary>
public class Scene
{
    public GameObject GameController, Player, Canvas;
    public GameControllerScript Game;

    /// <summary>
    /// The w and h parameters give the sprite's size.
    /// </summary>
    static Sprite S(string name, float w = 1, float h = 1) => new Sprite(name, w, h);
    static AudioClip C(string name, float length = 1) => new AudioClip(name, length);
    /// <summary>
    /// Names are numbered from 0: Sprites("people", 2) gives people0 and people1.
    /// </summary>
    static Sprite[] Sprites(string name, int n) => Enumerable.Range(0, n).Select(i => S(name + i)).ToArray();
    static AudioClip[] Clips(string name, int n) => Enumerable.Range(0, n).Select(i => C(name + i)).ToArray();

    /// <summary>
    /// The local position is set after SetParent, so x, y and z are relative to the parent, or to
    /// the world when parent is null. ui adds a RectTransform for canvas children. The active flag
    /// is applied last.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true, bool ui = false)
    {
        var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        var t = Make(name, parent, active: active, ui: true).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static SpriteRenderer Sprite(GameObject g, string sprite, float w = 1, float h = 1)
    {
        var r = g.AddComponent<SpriteRenderer>();
        r.sprite = S(sprite, w, h);
        return r;
    }

    /// <summary>
    /// Colliders are triggers by default. Pass false for solid ones.
    /// </summary>
    static BoxCollider2D Box(GameObject g, float w, float h, bool trigger = true)
    {
        var b = g.AddComponent<BoxCollider2D>();
        b.size = new Vector2(w, h);
        b.isTrigger = trigger;
        return b;
    }

    /// <summary>
    /// A template is built at the root with no parent and then handed to Host.MakePrefab.
    /// </summary>
    static GameObject Prefab(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = Make(name, null, x, y, z);
        Host.MakePrefab(g);
        return g;
    }

    /// <summary>Builds the scene; Host.StartScene then loads it.</summary>
    public static Scene Build()
    {
        var scene = new Scene();
        // The controller sits at world x -1 and is the parent of the tracks and of the end scene.
        GameObject gc = scene.GameController = Make("GameController", null, -1);
        GameControllerScript game = scene.Game = gc.AddComponent<GameControllerScript>();

        // Sound: five sources in the order SFX, BG1, BG2, Blip, Menu, off until the intro ends.
        AudioSource[] sources = Enumerable.Range(0, 5).Select(i => gc.AddComponent<AudioSource>()).ToArray();
        // Each of the five sources starts disabled.
        foreach (AudioSource s in sources)
            s.enabled = false;
        var audio = gc.AddComponent<AudioController>();
        // Only the fifth source, Menu, is stored in a field here.
        audio.Menu = sources[4];
        audio.BG = Clips("music", 2);
        audio.Elevators = Clips("hum", 2);
        audio.Blips = Clips("blip", 2);
        // The order is button, menuJump, buy, noFunds, select, open.
        audio.MenuButtons = new[] { C("button"), C("menuJump"), C("buy"), C("noFunds"), C("select"), C("open") };
        audio.Jump = C("jump");
        audio.GoodJump = C("goodJump");
        audio.BadJump = C("badJump");
        audio.Elevartorfall = C("elevatorFall");
        audio.GirlScream = C("girlScream");
        audio.Burn = C("burn");
        audio.Gift = C("gift");
        var ads = gc.AddComponent<AdMobController>();
        var iap = gc.AddComponent<IAPController>();
        var cutscene = gc.AddComponent<Cutscene>();
        cutscene.speed = 2.8f;

        // The player, off until the cutscene or Continue brings it on.
        GameObject player = scene.Player = Make("Player", null, 1, 0, -3, false);
        Sprite(player, "player");
        // Kinematic, so physics forces do not move the player.
        player.AddComponent<Rigidbody2D>().isKinematic = true;
        // The order of these AddComponent calls fixes the order of the player's colliders: the
        // solid box, then the circle, then the offset hitbox.
        Box(player, 0.6f, 1.2f, false);
        player.AddComponent<CircleCollider2D>().radius = 0.4f;
        BoxCollider2D hitbox = Box(player, 1.5f, 1.2f, false);
        // With width 1.5 and offset -0.75, the hitbox spans from the player's centre to 1.5 units
        // on its left.
        hitbox.offset = new Vector2(-0.75f, 0);
        // The hitbox starts disabled.
        hitbox.enabled = false;
        var playerScript = game.Player = player.AddComponent<PlayerScript>();
        playerScript.gameController = gc;
        playerScript.Atak = S("attack");
        Sprite(playerScript.Popiol = Prefab("popiół"), "ash");
        var animator = player.AddComponent<PlayerAnimator>();
        animator.Opiekanie = S("burning");
        // Select supplies the index, so Worker gets id 0 and prize 0, Ninja gets id 1 and prize
        // 100, and Knight gets id 2 and prize 200. Each pose's sprites are named after it, as in
        // NinjaJump.
        animator.Poses = new[] { "Worker", "Ninja", "Knight" }.Select((n, i) => new PlayerAnimator.Pose
        {
            id = i, Name = n, Prize = i * 100, Wait = S(n + "Wait"), Jump = S(n + "Jump"),
            Fail = S(n + "Fail"), Hide = S(n + "Hide"), Attack = S(n + "Attack")
        }).ToArray();
        // A child named slash is made, inactive.
        Make("slash", player.transform, active: false);
        cutscene.player = player;

        // Tracks 0 to 5, 2 units apart, each holding a lift.
        for (int i = 0; i < 6; i++)
        {
            // World x is -1 + (i - 3)·2, so the tracks stand at -7, -5, -3, -1, 1 and 3.
            GameObject track = Make("Szyna", gc.transform, (i - 3) * 2, 0.9f);
            Sprite(track, "shaft");
            track.AddComponent<LoopingTrack>().player = playerScript;
            GameObject lift = Make("Winda", track.transform, 0, 0, -1);
            var broken = lift.AddComponent<BrokenElevator>();
            broken.YellowSpark = new Color(1, 1, 0, 1);
            broken.BlueSpark = new Color(0, 0, 1, 1);
            lift.AddComponent<ElevatorScript>();
            // Both components start disabled. Enabling ComeBack runs its OnEnable, which drops the
            // lift to local y -8.5 before it climbs back.
            lift.AddComponent<StuckElevator>().enabled = false;
            lift.AddComponent<ComeBack>().enabled = false;
            // A static body never moves under physics, so only scripts place the lift.
            lift.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            Box(lift, 1, 2.4f);
            GameObject cabin = Make("cabin", lift.transform);
            Sprite(cabin, "cabin");
            // The shake clip is 2 s long.
            cabin.AddComponent<Animation>().clip = new AnimationClip("shake", 2);
            GameObject people = Make("people", cabin.transform);
            people.AddComponent<SpriteRenderer>();
            people.AddComponent<RandomPeopleInElevator>().People = Sprites("people", 2);
            Make("door", cabin.transform).AddComponent<SpriteRenderer>();
            // The sparks start inactive.
            Make("sparks", cabin.transform, active: false).AddComponent<ParticleSystem>();
            // The rope is a child of the track made after the lift, so the lift stays child 0 of
            // its track, which path lookups such as "GameController/4/0" rely on.
            Make("rope", track.transform).AddComponent<SpriteRenderer>();
        }

        // The end scene, the controller's last child.
        EndCutscene end = EndScene(Make("GameWon", gc.transform), player);

        // The camera, the intro stage and the scenery.
        GameObject cam = Make("Camera", null, 0, 0, -10);
        // Unity's Camera.main finds the camera by this tag.
        cam.tag = "MainCamera";
        // An orthographic size is half the view's height, so 11.9 units are visible from top to
        // bottom.
        cam.AddComponent<Camera>().orthographicSize = 5.95f;
        cam.AddComponent<Animator>();
        cam.AddComponent<PointCameraAt>().speed = 1;
        GameObject stage = Make("Cutscene");
        cutscene.cutsceneAnimator = stage.AddComponent<Animator>();
        cutscene.screamRobot = Make("robot", stage.transform, -2, 2).AddComponent<ParticleSystem>();
        // The lady has only a transform.
        Make("lady", null, -4.5f, -2.84f, -5);

        // BackgroundController.showBackground(0) leaves only BG1 active, showBackground(1) only
        // BG2, and so on.
        GameObject backgrounds = Make("Backgrounds", null, 0, 0, 10);
        backgrounds.AddComponent<BackgroundController>();
        // Placed at z values, the sky (20) is farthest from the camera at z -10, then Backgrounds
        // (10), Street (6) and Ground (5).
        for (int i = 1; i <= 3; i++)
        {
            GameObject bg = Make("BG" + i, backgrounds.transform);
            bg.AddComponent<MoveChildren>();
            for (int j = 0; j < 4; j++)
            {
                GameObject layer = Make("layer" + j, bg.transform);
                Sprite(layer, "bg" + i + "layer" + j);
                // Layers 0 to 2 get a PerspectiveScript; layer 3 does not.
                if (j < 3)
                    layer.AddComponent<PerspectiveScript>();
            }
        }

        GameObject lane = Make("Street", null, 0, -3, 6);
        for (int i = 0; i < 2; i++)
        {
            GameObject car = Make("car", lane.transform);
            Sprite(car, "car");
            var cars = car.AddComponent<BackgroundCars>();
            cars.Cars = Sprites("car", 2);
            cars.speed = 2;
        }
        GameObject front = Make("ForegroundCar", null, -7, -4, -7);
        Sprite(front, "truck");
        // The horn clip is half a second long.
        front.AddComponent<AudioSource>().clip = C("horn", 0.5f);
        var frontCars = front.AddComponent<ForegroundCars>();
        frontCars.Cars = Sprites("truck", 2);
        // ForegroundCars moves by -Direction * speed: a negative speed drives the car in from its side.
        frontCars.speed = -3;
        frontCars.MinMax = new Vector2(-4.5f, -3.5f);
        // The wheels clip is 1 s long.
        Make("wheels", front.transform).AddComponent<Animation>().clip = new AnimationClip("wheels", 1);
        GameObject lights = Make("Lights", null, 2, 4);
        lights.AddComponent<Lights>();
        Make("light", lights.transform);
        GameObject sky = Make("Sky", null, 0, 0, 20);
        Sprite(sky, "sky", 10, 20);
        var colors = sky.AddComponent<ChangeBGColor>();
        // Each colour set has three entries.
        colors.StartColor = new[] { Color.white, Color.white, Color.white };
        colors.Blue = new[] { new Color(0, 0, 1), new Color(0, 0, 0.8f), new Color(0, 0, 0.6f) };
        colors.Violet = new[] { new Color(0.5f, 0, 1), new Color(0.4f, 0, 0.8f), new Color(0.3f, 0, 0.6f) };
        colors.Green = new[] { new Color(0, 1, 0), new Color(0, 0.8f, 0), new Color(0, 0.6f, 0) };
        GameObject clouds = Make("clouds", sky.transform);
        Sprite(clouds, "clouds");
        Sprite(Make("stars", clouds.transform), "stars");
        GameObject ground = Make("Ground", null, 0, -5, 5);
        Sprite(ground, "ground", 4, 2);
        ground.AddComponent<Resize>();
        GameObject logo = Make("Logo", null, 0, 0, -1);
        var place = logo.AddComponent<PositionOnScreen>();
        place.positionOnScreen = new Vector2(0.5f, 0.8f);
        GameObject pause = Make("PauseMark", null, 0, 0, -1);
        var poser = pause.AddComponent<ScreenToWorld_Poser>();
        poser.Position = new Vector2(100, 100);
        poser.Top = poser.Right = true;
        Make("FPS").AddComponent<FPS>();
        // The Hi template holds a TextMesh. The generator below creates copies of it.
        GameObject hiPrefab = Prefab("Hi");
        hiPrefab.AddComponent<TextMesh>();
        // HiHi starts inactive.
        GameObject hi = Make("HiHi", null, -2, 2, -5, false);
        hi.AddComponent<AudioSource>().clip = C("hi", 0.2f);
        hi.AddComponent<HiHiGenerator>().A = hiPrefab;

        // The intro: a picture that fills the screen for as long as its clip plays.
        GameObject intro = Make("Intro", null, 0, 0, -8);
        // At z -8 the intro is the nearest object to the camera besides the camera itself, so it
        // covers the scene.
        Sprite(intro, "intro", 2, 2);
        // The intro clip lasts 3 s.
        Make("introSound", intro.transform).AddComponent<AudioSource>().clip = C("intro", 3);
        var introScript = intro.AddComponent<IntroScript>();
        introScript.gcs = game;

        // The traps, the minions and the prefabs the game instantiates.
        GameObject part = Prefab("ScianaPart");
        Sprite(part, "wallPart");
        Box(part, 0.8f, 2);
        part.AddComponent<ScianaScript>();
        // The wall starts inactive and builds from the ScianaPart template.
        GameObject wall = Make("Wall", null, -1, 3, -2, false);
        wall.AddComponent<Wall>().ScianaPart = part;
        // The obstacles' parent starts inactive, so its children are hidden with it.
        GameObject obstacles = Make("Obstacles", null, 0, 0, -2, false);
        for (int i = 0; i < 3; i++)
        {
            // The obstacles stand at x -6.95, -3.25 and 0.45.
            GameObject o = Make("obstacle", obstacles.transform, -6.95f + i * 3.7f, -2.3f);
            Sprite(o, "obstacle");
            o.AddComponent<PrzeszkodaScript>().speed = 9;
        }
        // The windows start inactive, at z 4.
        GameObject windows = Make("Windows", null, 0, 0, 4, false);
        windows.AddComponent<OknaStarter>();
        for (int i = 0; i < 4; i++)
        {
            GameObject o = Make("window", windows.transform);
            Sprite(o, "window");
            o.AddComponent<OknoScript>().speed = 10;
        }
        // The traps are ordered wall, obstacles, windows, and all three start inactive.
        game.Traps = new[] { wall, obstacles, windows };
        GameObject minion = Prefab("Minion", -4, 0, -3);
        Sprite(minion, "minion");
        Box(minion, 0.6f, 0.6f);
        minion.AddComponent<Minion>();
        // The generator starts inactive and knows the player and the minion template.
        GameObject minions = Make("MinionGenerator", null, 0, 0, 0, false);
        var generator = minions.AddComponent<MinionGenerator>();
        generator.MinionPrefab = minion;
        generator.Player = player;
        game.Minions = minions;

        // The boss template.
        GameObject boss = game.Boss = Prefab("Boss");
        Sprite(boss, "boss");
        // The blink clip is 0.2 s long.
        boss.AddComponent<Animation>().clip = new AnimationClip("blink", 0.2f);
        boss.AddComponent<ParticleSystem>();
        // Wide enough to reach the player from the resting column, and left within 0.5 s of falling back.
        Box(boss, 6, 4);
        var bossScript = boss.AddComponent<BossScript>();
        bossScript.Stages = Sprites("bossStage", 3);
        bossScript.MaxHeight = 2;
        bossScript.MinHeight = -2;
        bossScript.Speed = 1.5f;
        bossScript.MieczGood = C("swordGood");
        // The head is a child 3.74 units below the boss's centre, with a solid collider.
        GameObject start = Make("start (1)", boss.transform, 0, -3.74f);
        Sprite(start, "bossHead");
        Box(start, 0.8f, 0.8f, false);
        // The crown starts inactive.
        Make("crown", boss.transform, 0, 1, active: false);

        foreach (string name in new[] { "Coin", "extraGift" })
        {
            // y 30 is far above the 11.9-unit-high view.
            GameObject gift = Prefab(name, 0, 30);
            gift.tag = "Gift";
            Sprite(gift, name);
            Box(gift, 0.5f, 0.5f);
            gift.AddComponent<Gift>();
            if (name == "Coin")
                game.Coin = gift;
            else
                game.extraGift = gift;
        }
        Sprite(game.PegReminder = Prefab("PegReminder", 0, 3, -4), "peg");
        // A Rigidbody2D left at its default body type is dynamic, so the falling lift moves under
        // gravity.
        GameObject falling = game.WindaFromAbove = Prefab("WindaFromAbove", -3, 9, -1);
        Sprite(falling, "cabin");
        falling.AddComponent<Rigidbody2D>();
        Box(falling, 1, 2.4f);
        GameObject shirt = game.TShirt = Prefab("outfit");
        Sprite(shirt, "tshirt");
        Box(shirt, 0.5f, 0.5f);
        shirt.AddComponent<OutfitScript>();
        // A second end scene is made as a template. Both copies receive the same actors in the
        // loop below.
        EndCutscene endPrefab = EndScene(game.GameWonPrefab = Prefab("GameWon"), player);
        GameObject bossF = Prefab("BossF"), ladyF = LadyF();
        Sprite(bossF, "bossFalling");
        // Speeds are 4 for the player actor, 1 for the lady and 3 for the remains, set only where
        // the script has a public field named speed.
        GameObject playerActor = Actor<PlayerActor>("PlayerActor", 4), ladyActress = Actor<LadyActress>("LadyActress", 1);
        GameObject remains = Actor<RobotActor>("RobotRemains", 3);
        remains.AddComponent<DieIfSmall>();
        foreach (EndCutscene e in new[] { end, endPrefab })
        {
            e.BossF = bossF;
            e.LadyF = ladyF;
            e.PlayerActor = playerActor;
            e.LadyActress = ladyActress;
            e.BossRemains = remains;
        }
        game.MieczFail = C("swordFail");
        // The level starts at 1, and every list starts empty, not null, before the controller
        // runs.
        game.level = 1;
        game.BrokenElevators = new List<int>();
        game.ElevatorsFromAbove = new List<int>();
        game.Gifts = new List<int>();
        game.PegReminders = new List<int>();
        game.unlockedStickers = new List<string>();

        // The UI is built last, when the animator's poses and the backgrounds already exist.
        BuildUI(scene, ads, iap, animator, introScript, backgrounds.transform);
        return scene;
    }

    /// <summary>An end scene, off until the last boss is beaten: the boss falls, its remains come at the
    /// clip's event; then three endings, each staged and animated.</summary>
    static EndCutscene EndScene(GameObject won, GameObject player)
    {
        // Both copies start inactive and are tagged GameWon.
        won.SetActive(false);
        won.tag = "GameWon";
        var fall = won.AddComponent<Animation>();
        // The Animation plays its clip on its own once the object is active.
        fall.playAutomatically = true;
        fall.clip = new AnimationClip("bossFalling", 2);
        // An animation event calls the named method on scripts of the same object, and EndCutscene
        // is added to this object below. The event fires 0.1 s before the 2 s clip ends.
        fall.clip.AddEvent(new AnimationEvent { time = 1.9f, functionName = "ShowRobotRemains" });
        for (int i = 0; i < 3; i++)
            Make("Ending" + i, won.transform, active: false).AddComponent<Animation>().clip = new AnimationClip("ending" + i, 4);
        var end = won.AddComponent<EndCutscene>();
        end.Player = player;
        return end;
    }

    static GameObject LadyF()
    {
        GameObject lady = Prefab("LadyF");
        Sprite(lady, "ladyFalling");
        // Unlike the default, this collider is solid, not a trigger.
        Box(lady, 0.6f, 1, false);
        lady.AddComponent<LadyActress>();
        return lady;
    }

    static GameObject Actor<T>(string name, float speed) where T : MonoBehaviour
    {
        GameObject actor = Prefab(name);
        Sprite(actor, name);
        T script = actor.AddComponent<T>();
        // GetField returns null when T has no public field named speed, and the call is then
        // skipped.
        typeof(T).GetField("speed")?.SetValue(script, speed);
        return actor;
    }

    /// <summary>The canvas: every panel the controller finds by name, and the pop-ups.</summary>
    static void BuildUI(Scene scene, AdMobController ads, IAPController iap, PlayerAnimator animator, IntroScript intro, Transform backgrounds)
    {
        GameControllerScript game = scene.Game;
        Transform canvas = (scene.Canvas = Make("Canvas", ui: true)).transform;
        // The intro script gets the canvas transform.
        intro.kurwa = canvas;

        GameObject inGame = Make("InGame", canvas, ui: true);
        Label("ScoreGameplay", inGame.transform, "0");
        // ClockScript reads the Text on this same object, and its OnEnable resets the count to
        // 120.
        Label("Timer", inGame.transform, "120").gameObject.AddComponent<ClockScript>();

        GameObject menu = Make("Menu", canvas, ui: true);
        // These become Menu's children 0 to 4. The next two lines reach LastScore and BestScore by
        // index 3 and 4, so this order must stay.
        foreach (string name in new[] { "Play", "ShopButton", "StickersButton", "LastScore", "BestScore" })
            Make(name, menu.transform, ui: true);
        Label("Value", Make("Frame", menu.transform.GetChild(3), ui: true).transform, "0");
        Label("Value", Make("Frame", menu.transform.GetChild(4), ui: true).transform, "0");

        Make("Rate", canvas, ui: true);
        Make("Lifes", canvas, ui: true);

        GameObject shop = Make("Shop", canvas, ui: true);
        var shopController = shop.AddComponent<ShopController>();
        shopController.Player = animator;
        shopController.infoName = Label("Name", shop.transform);
        shopController.infoPrize = Label("Prize", shop.transform);
        shopController.BuyButton = Make("Buy", shop.transform, ui: true);
        shopController.SelectButton = Make("Select", shop.transform, ui: true);
        shopController.NextButton = Make("Next", shop.transform, ui: true);
        shopController.PreviousButton = Make("Previous", shop.transform, ui: true);
        GameObject roll = Make("Roll", shop.transform, ui: true);
        (shopController.Roll = roll.AddComponent<RollScript>()).speed = 6;
        // One card is added per pose in Poses order, so a card's sibling index equals its pose id.
        // ColorChanger compares that index with ChosenCostume.
        foreach (PlayerAnimator.Pose pose in animator.Poses)
        {
            GameObject card = Make(pose.Name, roll.transform, ui: true);
            card.AddComponent<Image>();
            card.AddComponent<ColorChanger>();
        }

        Make("Stickers", canvas, ui: true);
        GameObject everyMenu = Make("EveryMenu", canvas, ui: true);
        // CreditsManager's Awake stores this Text in its static field.
        Label("Credits", everyMenu.transform, "0").gameObject.AddComponent<CreditsManager>();

        GameObject tutorial = Make("Tutorial", canvas, ui: true);
        // Step0 to Step6 start active; only Step7 starts inactive.
        for (int i = 0; i < 8; i++)
            Make("Step" + i, tutorial.transform, active: i != 7, ui: true);

        GameObject summary = Make("Summary", canvas, ui: true);
        var sum = ads.sum = summary.AddComponent<SummaryController>();
        // The continue price is 100.
        sum.ContinuePrice = 100;
        sum.ContinueButton = Make("Continue", summary.transform, ui: true);

        GameObject iapShop = Make("IAPshop", canvas, ui: true);
        var store = iapShop.AddComponent<IAPShopController>();
        // Credits and prices pair up by index. For example, item "credits2000" gives 2000 credits
        // for a price of 9.
        int[] credits = { 500, 2000, 10000, 50000 }, prices = { 3, 9, 35, 150 };
        store.items = credits.Select((c, i) => new IAPShopController.Item { id = "credits" + c, credits = c, price = prices[i] }).ToArray();
        store.infoCredits = Label("Credits", iapShop.transform);
        store.infoPrice = Label("Price", iapShop.transform);
        store.NextButton = Make("Next", iapShop.transform, ui: true);
        store.PreviousButton = Make("Previous", iapShop.transform, ui: true);
        store.IAPcontroller = iap;
        store.Backgrounds = backgrounds;
        GameObject packs = Make("Packs", iapShop.transform, ui: true);
        (store.Roll = packs.AddComponent<IAPRollScript>()).speed = 6;
        // One pack image is made per credit amount, named Pack500 to Pack50000.
        foreach (int c in credits)
            Make("Pack" + c, packs.transform, ui: true).AddComponent<Image>();

        // The new-sticker pop-up starts inactive.
        GameObject popup = game.newSticker = Make("NewSticker", canvas, active: false, ui: true);
        Label("Title", popup.transform, "New sticker!");
        GameObject picture = Make("Sticker", popup.transform, ui: true);
        picture.AddComponent<Image>();
        // Sprites are named S01E00 to S01E08.
        picture.AddComponent<newSticker>().Stickers = Sprites("S01E0", 9);
        // The welcome, daily and add-credits pop-ups are labels that start inactive.
        game.welcomePopUp = Label("WelcomePopUp", canvas, "Welcome! +100", false).gameObject;
        game.dailyPopUp = Label("DailyPopUp", canvas, "Daily bonus +30", false).gameObject;
        game.addCredits = Label("AddCreditsPopUp", canvas, "Get credits", false).gameObject;
    }
}
