// The start: does the engine's part that Unity would do. It builds the scenes "MainMenu" and
// "PlayGame" in code with the objects and inspector values the scripts look up, loads "MainMenu",
// steps frames and takes one typed command a line (see README.md). All the game's work is the
// scripts', through the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the button and panel lists that the scene builders fill and that Tap and Screen read. Each
/// builder clears both lists first, so no entry outlives the scene that made it.
/// </summary>
public static class Game
{
    /// <summary>
    /// Each entry ties an object, a script instance and a public method name. The object's
    /// activeInHierarchy decides whether the entry can be tapped, and several entries may share one
    /// object.
    /// </summary>
    static List<(GameObject at, MonoBehaviour target, string method)> buttons = new List<(GameObject, MonoBehaviour, string)>();
    static List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Set through the Application.quitting handler added in Start. It ends Main's read loop and
    /// cuts short the frames of a running command.
    /// </summary>
    public static bool quit;

    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        // quit is tested before ReadLine, so once a script quits no further line is read. End of
        // input also ends the loop.
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            // Each command is echoed, so the transcript shows it above the screen it produced.
            Console.WriteLine("> " + line);
            Command(line);
            Console.WriteLine(Screen());
        }
    }

    /// <summary>
    /// Builders are registered before Load, which looks them up by name. The first Frame runs
    /// OnEnable and Start of the menu's scripts, so the first Screen shows what they set.
    /// </summary>
    public static void Start()
    {
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["PlayGame"] = PlayGame;
        Application.quitting += () => quit = true;
        Engine.Load("MainMenu");
        Engine.Frame();
    }

    /// <summary>Runs one typed command, then one frame (wait: as many as its seconds take).</summary>
    public static void Command(string line)
    {
        // RemoveEmptyEntries lets extra spaces through: "tap  OnClickPlay" still gives two words.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Numbers use the invariant culture, so "2.1" reads as 2.1 on any machine.
        var number = CultureInfo.InvariantCulture;
        float x = 0, y = 0;
        // Every accepted command runs one frame, except wait, which sets frames to its seconds
        // times 60, rounded. For example, wait 2.1 gives 126 frames and wait 0 gives none. Under a
        // timeScale below 1 those frames cover less game time.
        int frames = 1;
        // Each form needs its exact word count. A key must name a KeyCode member, numbers must
        // parse, and network takes only on or off. A tap runs its method before the frame, and a
        // key counts only for that frame, since the engine clears keyDown at the end of it.
        if (w.Length == 2 && w[0] == "tap")
            Tap(w[1]);
        else if (w.Length == 2 && w[0] == "key" && Enum.TryParse(w[1], out KeyCode key))
            Input.keyDown = key;
        else if (w.Length == 3 && w[0] == "mouse" && float.TryParse(w[1], NumberStyles.Float, number, out x) && float.TryParse(w[2], NumberStyles.Float, number, out y))
            Input.mousePosition = new Vector3(x, y);
        else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, number, out x))
            frames = (int)Math.Round(x * 60);
        else if (w.Length == 2 && w[0] == "network" && (w[1] == "on" || w[1] == "off"))
            Application.internetReachability = w[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        else
        {
            // A line that can't be read runs no frame, so game time does not move.
            Console.WriteLine("Can't read: " + line);
            return;
        }
        for (int i = 0; i < frames && !quit; i++)
            Engine.Frame();
    }

    /// <summary>Presses the on-screen button wired to that method, if one is showing.</summary>
    public static void Tap(string method)
    {
        // When nothing matches, FirstOrDefault on a value tuple gives one with null fields, which
        // is why target is tested for null. Buttons on a hidden panel or a hidden pick are not
        // found. Where a name is registered twice, the first active entry wins.
        var button = buttons.FirstOrDefault(b => b.method == method && b.at.activeInHierarchy);
        if (button.target == null)
            Console.WriteLine("No button " + method + " on screen");
        else
            button.target.GetType().GetMethod(method).Invoke(button.target, null);
    }

    /// <summary>The scene, then a line for each active object that shows something: panel, text,
    /// image, fading alpha, and where bodies and sprites are.</summary>
    public static string Screen()
    {
        var s = new StringBuilder("scene " + Application.loadedLevelName);
        // Live gives active objects with parents first, so the lines follow the hierarchy and
        // anything under an inactive parent is left out.
        foreach (var o in Engine.Live())
        {
            var parts = new List<string>();
            // A Text component takes precedence over a TextMesh.
            var words = o.GetComponent<Text>()?.text ?? o.GetComponent<TextMesh>()?.text;
            var image = o.GetComponent<Image>();
            var renderer = o.GetComponent<Renderer>();
            if (panels.Contains(o))
                parts.Add("panel");
            if (words != null)
                parts.Add("text \"" + words + "\"");
            if (image != null)
                parts.Add("image " + (image.sprite?.name ?? "none") + (image.fillAmount < 1 ? $" filled {image.fillAmount:0%}" : ""));
            // A disabled SpriteRenderer adds no image part. Any other renderer, such as the rising
            // text's, reports its material alpha with two decimals.
            if (renderer is SpriteRenderer sprite && sprite.enabled)
                parts.Add("image " + (sprite.sprite?.name ?? "none"));
            else if (renderer != null && !(renderer is SpriteRenderer))
                parts.Add($"alpha {renderer.material.color.a:0.00}");
            // Invariant formatting with one decimal: a position of 2.8125, 5 shows as "at 2.8,
            // 5.0".
            if (renderer != null || o.GetComponent<Rigidbody2D>() != null)
                parts.Add(FormattableString.Invariant($"at {o.transform.position.x:0.0}, {o.transform.position.y:0.0}"));
            // Objects with nothing to show, such as GameManager, get no line.
            if (parts.Count > 0)
                s.Append("\n" + o.name + ": " + string.Join(", ", parts));
        }
        return s.ToString();
    }

    /// <summary>
    /// Load has already dropped the old scene's objects, so the lists are cleared to match.
    /// Inspector values are set right after AddComponent and before any frame, so they are in place
    /// when the scripts' Start runs on the next Frame.
    /// </summary>
    static void MainMenu()
    {
        buttons.Clear();
        panels.Clear();
        Make("GameManager").AddComponent<GameManager>();
        Make("BalloonsAD").AddComponent<Balloons_Ads>();
        MainCamera();
        Make("UnlockSound").AddComponent<AudioSource>();

        // Only the menu panel starts open, while the other three panels start hidden.
        var menu = Panel<MEnu>("MainMenu", "Menu", true);
        menu.cointxt = Label("Coins", menu.transform, "");
        menu.ON_Sounded = new Sprite { name = "SoundOn" };
        menu.Off_ClickSounded = new Sprite { name = "SoundOff" };
        Make("Audio_B", menu.transform).AddComponent<Image>();
        // All seven buttons sit on the menu panel itself, so they can't be tapped while it is
        // hidden.
        Buttons(menu, menu.gameObject, "OnClickPlay", "OnRateus", "privacy_Policy", "OnClickMusics_btn", "balloon_Choice", "ON_UIGame", "ON_ClickRewarde");

        var more = Panel<UIgms>("UIGM", "MoreGames", false);
        // The DeclaringType filter keeps only UIgms' own public methods and drops inherited ones
        // such as ToString.
        Buttons(more, more.gameObject, typeof(UIgms).GetMethods().Where(m => m.DeclaringType == typeof(UIgms)).Select(m => m.Name).ToArray());

        var reward = Panel<ShoW_vide_COin>("Reward Vid", "Reward", false);
        reward.loadingTime = 2;
        reward.loadingBar = Make("LoadingBar", reward.transform).AddComponent<Image>();
        reward.LoadingMSG = Label("LoadingMsg", reward.transform, "Loading video...", false).gameObject;
        Buttons(reward, reward.gameObject, "Yes_Clickbtn", "OnNoclick");

        // The prices set below are 500 per step: balloon n costs 500 * (n - 1), so balloon 2 costs
        // 500 and balloon 9 costs 4000.
        var shop = Panel<PurcherBalloon>("PurchechBalloon", "Shop", false);
        shop.UIDisplayBalloons = Make("Preview", shop.transform).AddComponent<Image>();
        (shop.video2_Balloons2, shop.video3_Balloons3, shop.video4_Balloons4, shop.video5_Balloons5) = (500, 1000, 1500, 2000);
        (shop.video6_Balloons6, shop.video7_Balloons7, shop.video8_Balloons8, shop.video9_Balloons9) = (2500, 3000, 3500, 4000);
        shop.selectedMSG = Label("Selected", shop.transform, "");
        shop.Video_Msg = Label("VideoMsg", shop.transform, "", false);
        shop.Video_Msg.gameObject.AddComponent<ToastMsgOff>().giveMeLife_inSeconds = 2;
        shop.cointxt = Label("ShopCoins", shop.transform, "");
        (shop.OrangeParticle, shop.GreenParticle, shop.BlueParticle) = (Particle("Orange"), Particle("Green"), Particle("Blue"));
        shop.Rising_TXT = Engine.Prefab(Make("Rising"));
        shop.Rising_TXT.transform.position = new Vector3(0, -1);
        shop.Rising_TXT.AddComponent<TextMesh>().text = "Not enough coins";
        // A plain Renderer rather than a SpriteRenderer, so Screen reports this text's alpha.
        shop.Rising_TXT.AddComponent<Renderer>();
        shop.Rising_TXT.AddComponent<RisingText>();
        shop.Penel1 = Make("Penel1", shop.transform);
        // Two parallel rows: the pick and the padlock for balloon n are child n - 1 of Unlocked
        // and of Locked.
        var unlocked = Make("Unlocked", shop.Penel1.transform).transform;
        var locked = Make("Locked", shop.Penel1.transform).transform;
        for (int n = 1; n <= 9; n++)
        {
            // Only Pick1 starts visible, and every padlock but Lock1 does. Lock1 gets no button,
            // while the other padlocks call Balloons2 to Balloons9.
            var pick = Make("Pick" + n, unlocked, n == 1);
            pick.AddComponent<Image>().sprite = Resources.Load<Sprite>("Balloons/Balloons_" + n);
            Buttons(shop, pick, n == 1 ? "Balloons1" : "Balloons_Selected_" + n);
            var padlock = Make("Lock" + n, locked, n > 1);
            padlock.AddComponent<Image>().sprite = new Sprite { name = "Locked" };
            if (n > 1)
                Buttons(shop, padlock, "Balloons" + n);
        }
        shop.LoadingMSG = Label("ShopLoadingMsg", shop.transform, "Loading video...", false).gameObject;
        Buttons(shop, shop.gameObject, "BackMenu", "video_Check", "ShowRewardedAd");
    }

    static void PlayGame()
    {
        buttons.Clear();
        panels.Clear();
        // Tagged MainCamera at z -10, so Camera.main finds it and screen points map around the
        // origin.
        MainCamera();
        Make("BalloonsAD").AddComponent<Balloons_Ads>();
        var background = Make("Background");
        background.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Sky" };
        background.AddComponent<Background>();

        var piece = Make("Player");
        var player = piece.AddComponent<playerScripts>();
        player.rb = piece.AddComponent<Rigidbody2D>();
        player.rb.radius = 0.5f;
        player.scortxt = Label("Score", null, "");
        player.LvLtxt = Label("Level", null, "");

        var body = Make("Balloon");
        body.transform.position = new Vector3(0, -3);
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<AudioSource>();
        body.AddComponent<Rigidbody2D>().radius = 0.5f;
        var balloon = body.AddComponent<Balloons>();
        balloon.balloons = Enumerable.Range(1, 9).Select(n => Resources.Load<Sprite>("Balloons/Balloons_" + n)).ToArray();
        // Children don't follow their parent here, so the point's position is copied from the
        // balloon explicitly.
        balloon.GetPositionOBj = Make("ParticlePoint", body.transform);
        balloon.GetPositionOBj.transform.position = body.transform.position;
        (balloon.OrangeParticle, balloon.GreenParticle, balloon.BlueParticle) = (Particle("Orange"), Particle("Green"), Particle("Blue"));

        // Obstacles fall at one unit a second: the left spawner's pass the balloon by, the top
        // spawner's reach it.
        var obstacle = Engine.Prefab(Make("Obstacle"));
        obstacle.tag = "Obstacle";
        var fall = obstacle.AddComponent<Rigidbody2D>();
        (fall.velocity, fall.radius) = (new Vector2(0, -1), 0.5f);
        obstacle.AddComponent<Done_DestroyByTime>().lifetime = 12;
        // From y 6, one unit above the view's top at orthographicSize 5, an obstacle falling from
        // x 0 comes within the 1-unit radius sum of a balloon held at (0, -3) once its y drops
        // below -2, about 8 s after it appears. Obstacles from x -2 stay 2 units to the side.
        var left = Make("SpanObjet");
        left.transform.position = new Vector3(-2, 6);
        var objet = left.AddComponent<SpanObjet>();
        (objet.Obstacle, objet.FirstTime) = (obstacle, 3);
        var top = Make("SpanCircle");
        top.transform.position = new Vector3(0, 6);
        var circle = top.AddComponent<SpanCircle>();
        (circle.Obstacle, circle.FirstTime) = (obstacle, 5);

        var levels = Make("UILevels");
        levels.AddComponent<UILevels>();
        // Seventeen level banners, of which only the first starts active.
        for (int n = 1; n <= 17; n++)
            Label("Banner" + n, levels.transform, "Level " + n, n == 1);

        var over = Panel<UIGame>("UIGameOver", "GameOver", false);
        over.display_Last_score = Label("LastScore", over.transform, "");
        over.NativADS = Label("NativeAd", over.transform, "Native ad", false).gameObject;
        Buttons(over, over.gameObject, "Restart_btn", "Back_Menu_btn");
    }

    /// <summary>
    /// The constructor puts every new object among the scene roots, and SetParent moves it under
    /// the parent when one is given. It is deactivated only after it has been placed.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent);
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, Transform parent, string words, bool active = true)
    {
        var text = Make(name, parent, active).AddComponent<Text>();
        text.text = words;
        return text;
    }

    /// <summary>A holder object whose child 0 is the panel.</summary>
    static T Panel<T>(string holder, string name, bool open) where T : MonoBehaviour, new()
    {
        // The holder stays active, and the panel inside it carries the script, so showing or
        // hiding the panel also switches the script's own object. Registering it makes Screen mark
        // it "panel".
        var panel = Make(name, Make(holder).transform, open);
        panels.Add(panel);
        return panel.AddComponent<T>();
    }

    /// <summary>
    /// Duplicates are kept, and Tap takes the first active one.
    /// </summary>
    static void Buttons(MonoBehaviour target, GameObject at, params string[] methods)
    {
        foreach (var method in methods)
            buttons.Add((at, target, method));
    }

    static GameObject Particle(string color)
    {
        // Taken out of the scene as a prefab, so only its clones show, each with a lifetime of 1.
        var particle = Engine.Prefab(Make(color + "Particle"));
        particle.AddComponent<SpriteRenderer>().sprite = new Sprite { name = color + "Sparks" };
        particle.AddComponent<Done_DestroyByTime>().lifetime = 1;
        return particle;
    }

    static void MainCamera()
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
    }
}
