/*
 * Builds each of the game's three scenes in code, creating the objects and filling the scripts'
 * public fields directly. Register gives Engine the three build methods under an index and a name,
 * and Engine.Load runs one of them. The helpers at the end chain together: Make creates and places
 * an object, Ui makes it a UI object, and Box, Tagged, Sound, Label and Bar each add one part and
 * return it, so calls nest. Objects passed to Engine.Prefab leave Engine's scene list and serve
 * only as templates to copy.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes in code, as the engine loads them from its scene files: the
/// objects under the names and tags that the scripts look up, the fields that they read, and the
/// start states a player sees. Plain placeholder objects stand for the art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Names must match those that scripts pass to Application.LoadLevel or
    /// SceneManager.LoadSceneAsync, because Engine.Request looks a name up with First, which throws
    /// when no scene matches. Index 0 is the scene Program loads first.
    /// </summary>
    public static void Register()
    {
        Engine.Register(0, "loading", Loading);
        Engine.Register(1, "menue", Menu);
        Engine.Register(2, "GamePlay", GamePlay);
    }

    static void Loading()
    {
        GameObject canvas = Ui("Canvas", null);
        LoadingBar loading = Make("LoadingBar", null).AddComponent<LoadingBar>();
        loading.loadingTime = 3;
        loading.img = Ui("img", canvas);
        loading.img_2 = Ui("img_2", canvas);
        loading.loadingBar = Bar("loadingBar", canvas);
        loading.percent = Label("percent", canvas);
    }

    static void Menu()
    {
        GameObject canvas = Ui("Canvas", null);
        ManMenueManager menu = Make("Menu manager", null).AddComponent<ManMenueManager>();
        menu.game_sound = Sound(menu.gameObject, "menu music").clip;
        menu.button_sound = new AudioClip("button");
        menu.bg = Ui("bg", canvas);
        menu.man_panal = Ui("man_panal", canvas);
        menu.ScoreText = Label("ScoreText", menu.man_panal);
        menu.panal_menur_btn = Ui("panal_menur_btn", menu.man_panal);
        menu.btn_musicON = Ui("btn_musicON", menu.panal_menur_btn);
        // The OFF buttons and btn_quit start inactive, so at first only the ON buttons show.
        menu.btn_musicOFF = Ui("btn_musicOFF", menu.panal_menur_btn, false);
        menu.btn_soundON = Ui("btn_soundON", menu.panal_menur_btn);
        menu.btn_soundOFF = Ui("btn_soundOFF", menu.panal_menur_btn, false);
        menu.btn_quit = Ui("btn_quit", menu.man_panal, false);
        menu.stage_panal = Ui("stage_panal", canvas, false);
        menu.panalStages = Ui("panalStages", menu.stage_panal);
        // Fills the fields load_2 to load_15 by name through reflection, which makes 14 stage
        // buttons. GetField finds only public fields, and a name it cannot find gives null, so
        // SetValue throws NullReferenceException and the build stops.
        for (int n = 2; n <= 15; n++)
        {
            typeof(ManMenueManager).GetField("load_" + n).SetValue(menu, Ui("load_" + n, menu.panalStages));
        }
        menu.play_panal = Ui("play_panal", canvas, false);
        menu.btn_back = Ui("btn_back", menu.play_panal);
        menu.bacck_truck = Ui("bacck_truck", canvas, false);
        menu.txt_loading = Ui("txt_loading", canvas, false);
        menu.loadingBar = Bar("loadingBar", menu.txt_loading);
        // loading_bar and loadingBar reach the same object, one as the GameObject and one as its
        // Slider.
        menu.loading_bar = menu.loadingBar.gameObject;
        menu.percent = Label("percent", menu.txt_loading);
    }

    static void GamePlay()
    {
        GameObject canvas = Ui("Canvas", null);
        GameObject panel = Ui("gamPlay_panal", canvas);
        // The player's box is 2 wide, 3 tall and 5 long and is not a trigger. It gets
        // OnTriggerEnter from trigger boxes such as the rocket pickup, coins and bombs, and
        // OnCollisionEnter from the cars.
        GameObject player = Tagged(Box(Make("player", null), 2, 3, 5), "Player");
        player.AddComponent<playerControler>();
        Sound(player, "engine").Play();
        blutfire gun = player.AddComponent<blutfire>();
        gun.blutPosition = Make("blutPosition", player, -0.5f, 0.5f, 3);
        gun.blutPosition2 = Make("blutPosition2", player, 0.5f, 0.5f, 3);
        // The bullet and rocket are both prefabs, so they stay outside the scene until they are
        // instantiated.
        gun.blut = Shot("bullet", 0.3f);
        gun.rocketLuncher = Shot("rocket", 1);
        // The pickup is a trigger tagged rocket, which is what playerControler.OnTriggerEnter
        // tests before it switches on rocket mode.
        gun.roketgun = Engine.Prefab(Tagged(Box(Make("rocket pickup", null), 1.5f, 1.5f, 1.5f, true), "rocket")).transform;
        gun.slider = Ui("rocket timer", panel, false);
        gun.loadingBar = gun.slider.AddComponent<Slider>();
        // A trigger 20 wide, placed 60 behind the player along z at y -2. Its box spans y -3 to -1
        // and a road segment spans y -2.5 to -1.5, so it overlaps each segment that the player has
        // passed.
        Box(Make("road destroyer", player, 0, -2, -60), 20, 2, 1, true).AddComponent<destoryroad>();

        Gamemanager manager = Make("Game manager", null).AddComponent<Gamemanager>();
        Sound(manager.gameObject, "engine").Play();
        manager.BG_music = new AudioClip("music");
        manager.button_sound = new AudioClip("button");
        manager.crashSound = new AudioClip("crash");
        manager.breaksound = new AudioClip("brake");
        manager.ringSound = new AudioClip("ring");
        manager.gamPlay_panal = panel;
        manager.ScoreText = Label("ScoreText", panel);
        manager.speedText = Label("speedText", panel);
        manager.enemyText = Label("enemyText", panel);
        manager.soundon = Ui("soundon", panel);
        manager.soundOFF = Ui("soundOFF", panel, false);
        manager.Panal_levelfaild = Ui("Panal_levelfaild", canvas, false);
        manager.tomanycivilindestory = Ui("tomanycivilindestory", canvas, false);
        manager.panal_compleate = Ui("panal_compleate", canvas, false);
        manager.panal_pause = Ui("panal_pause", canvas, false);
        manager.broken_glass = Ui("broken_glass", canvas, false);
        manager.loading_img = Ui("loading_img", canvas, false);
        manager.loadingBar = Bar("loadingBar", manager.loading_img);
        manager.loading_bar = manager.loadingBar.gameObject;
        manager.percent = Label("percent", manager.loading_img);
        manager.loadingTime = 4;
        manager.truckBody = Enumerable.Range(1, 6).Select(n => Make("truck " + n, player, active: false)).ToArray();
        manager.Steering = Enumerable.Range(1, 6).Select(n => Make("steering " + n, player, active: false)).ToArray();

        InGameOnclickCanves controls = canvas.AddComponent<InGameOnclickCanves>();
        controls.playerBody = player;
        controls.selectControlpanal = Ui("selectControlpanal", canvas);
        controls.playerCanvesBody = Ui("playerCanvesBody", panel);
        controls.touchpanal = Ui("touchpanal", panel, false);
        controls.acclarationbtn = Ui("acclarationbtn", panel);
        controls.breakbtn = Ui("breakbtn", panel);
        controls.btnHead = Ui("btnHead", panel);
        controls.btnEye = Ui("btnEye", panel, false);
        controls.camreaHead = Make("camreaHead", player, 0, 2, 0);
        controls.camreaEye = Make("camreaEye", player, 0, 1.5f, 1, false);

        fallowPlayer follow = Make("follow camera", null, 0, 5, -12).AddComponent<fallowPlayer>();
        follow.player = player;
        manager.manCamere = follow.gameObject;
        Make("orbit camera", null, 0, 8, -15).AddComponent<camra_routation>().player = player.transform;
        GameObject helicopter = Make("helicopter", null, 0, 15, -20);
        Sound(helicopter, "helicopter");
        helicopter.AddComponent<heliAI>().light = Make("light", helicopter);
        Make("fan", null, 9, 3, 30).AddComponent<fainRoutation>();
        Make("windmill", null, -12, 6, 60).AddComponent<extra>();

        // One wreck template serves every car: EnemyCar instantiates it where a shot car stood.
        GameObject wreck = Engine.Prefab(Make("wreck", null));
        wreck.AddComponent<demagecar>();
        for (int n = 1; n <= 10; n++)
        {
            // Each layout starts inactive, so its cars, coins and bombs take no part in frames or
            // contacts until the layout is switched on. The layouts reach Gamemanager through its
            // public fields level_1 to level_10, filled the same way as the menu's stage buttons.
            GameObject layout = Make("level_" + n, null, active: false);
            typeof(Gamemanager).GetField("level_" + n).SetValue(manager, layout);
            // Twice the level number in enemies; layouts 1 to 5 also serve levels 10 to 14, and
            // layout 10 level 15.
            int enemies = n <= 5 ? 2 * (n + 9) : n == 10 ? 30 : 2 * n;
            // Enemies run down the middle, 25 apart from z 40. For example, layout 3 holds 2 * (3
            // + 9) = 24 of them, from z 40 to 615; layout 7 holds 14 and layout 10 holds 30.
            for (int i = 0; i < enemies; i++)
            {
                GameObject enemy = Car(layout, "enemy", 0, 40 + 25 * i, wreck);
                Tagged(Make("pointer", enemy, 0, 1, 0), "pointer");
            }
            // Each layout gets twelve of each: traffic at x -4 every 40 from z 60, coins at x 0
            // every 50 from z 20, and bombs at x 4 every 150 from z 100, so the last bomb is at z
            // 1750.
            for (int i = 0; i < 12; i++)
            {
                Car(layout, "trafic", -4, 60 + 40 * i, wreck);
                GameObject coin = Box(Make("coin", layout, 0, 0, 20 + 50 * i), 1, 1, 1, true);
                Sound(coin, "coin");
                coin.AddComponent<Renderer>();
                coin.AddComponent<coinRoutaion>();
                GameObject blast = Box(Make("bomb", layout, 4, 0, 100 + 150 * i), 1, 1, 1, true);
                Sound(blast, "blast");
                bomb hazard = blast.AddComponent<bomb>();
                hazard.fire = Make("fire", blast, active: false);
                hazard.bombe = Make("bombe", blast);
            }
            for (int i = 0; i < 40; i++)
            {
                // Forty segments, each 50 long and centred at z 25, 75 and so on, cover z 0 to
                // 2000. A segment's top is at y -1.5, the same height as the bottom of the
                // player's box, and Engine's overlap test needs a strict overlap, so the player
                // never touches a road.
                Tagged(Box(Make("road", layout, 0, -2, 25 + 50 * i), 14, 1, 50), "road");
            }
        }
    }

    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true, bool ui = false)
    {
        GameObject go = new GameObject(name, ui);
        // The parent is set before the position, so the position is taken relative to the parent.
        // A null parent leaves the object at the top level.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        // An inactive object is still returned. An inactive parent also keeps its children out of
        // FindAll, the frame's calls and contacts, which all test the active state through the
        // hierarchy.
        go.SetActive(active);
        return go;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true) => Make(name, parent, active: active, ui: true);
    static Text Label(string name, GameObject parent) => Ui(name, parent).AddComponent<Text>();
    static Slider Bar(string name, GameObject parent) => Ui(name, parent).AddComponent<Slider>();

    static GameObject Tagged(GameObject go, string tag)
    {
        go.tag = tag;
        return go;
    }

    static GameObject Box(GameObject go, float x, float y, float z, bool trigger = false)
    {
        Collider box = go.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return go;
    }

    static AudioSource Sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip);
        return source;
    }

    static GameObject Shot(string name, float size)
    {
        // A shot is twice as long as it is wide: 0.3 by 0.3 by 0.6 for a bullet and 1 by 1 by 2
        // for a rocket. It is not a trigger, so hitting a car gives OnCollisionEnter, which
        // EnemyCar checks for a bullet script.
        GameObject shot = Box(Make(name, null), size, size, 2 * size);
        shot.AddComponent<bullet>().spark = Make("spark", shot, active: false);
        return Engine.Prefab(shot);
    }

    static GameObject Car(GameObject layout, string tag, float x, float z, GameObject wreck)
    {
        // The tag is either enemy or trafic. EnemyCar tells the two apart by this tag when the car
        // is shot.
        GameObject car = Tagged(Box(Make(tag + " car", layout, x, 0, z), 2, 2, 5), tag);
        car.AddComponent<EnemyCar>().wreck = wreck;
        return car;
    }
}
