using Clipper2Lib;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

/// <summary>
/// What the game's .unity scene files would hold, with blank placeholders for the art, and the
/// buttons wired to their handlers as the inspector would wire them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Scenes must be registered before LoadScene names one.
        Engine.scenes["StartScene"] = StartScene;
        Engine.scenes["LevelsScene"] = LevelsScene;
        Engine.scenes["PlayScene"] = PlayScene;
        Assets();
    }

    /// <summary>
    /// The prefabs, and each level's layout of them, saved with GameLevel.Build as the editor would.
    /// </summary>
    static void Assets()
    {
        // An 8 by 4 rectangle around the origin: area 32 before any digging.
        var ground = new GameObject("Ground") { tag = "LevelFigure" };
        ground.AddComponent<Destruction2D>().shape = new PathsD { Clipper.MakePath(new double[] { -4, -2, 4, -2, 4, 2, -4, 2 }) };
        Engine.AddAsset("Prefabs/Ground", ground);
        var drop = new GameObject("Drop") { tag = "Metaball_liquid" };
        Engine.AddAsset("Prefabs/Drop", drop);
        // Level n gets one ground and 1 + n % 3 drops: level 1 has 2, level 2 has 3, level 3 has
        // 1.
        for (int n = 1; n <= 40; n++)
        {
            Object.Instantiate(ground);
            for (int i = 0; i < 1 + n % 3; i++)
                ((GameObject)Object.Instantiate(drop)).transform.position = new Vector3(i, 3, 0);
            var level = new GameLevel();
            // Build records the level objects now in the scene, so ClearLevel must empty it before
            // the next level is laid out.
            level.Build();
            LevelLoader.ClearLevel();
            Engine.AddAsset("Levels/Level" + n, level);
        }
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        return go;
    }

    static TMP_Text Label(GameObject parent) => Make("Label", parent).AddComponent<TMP_Text>();

    static void StartScene()
    {
        var sound = Make("SoundManager").AddComponent<SoundManager>();
        // Every AudioClip field gets a half-second clip named after the field, leading underscores
        // dropped; that name is what the printed sound lines show.
        foreach (var field in typeof(SoundManager).GetFields())
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(sound, new AudioClip { name = field.Name.TrimStart('_'), length = 0.5f });
        var music = sound.gameObject.AddComponent<AudioSource>();
        music.clip = new AudioClip { name = "music", length = 20 };
        sound.music = new[] { music };
        sound.sound = sound.gameObject.AddComponent<AudioSource>();

        var play = Make("Play");
        var playButton = play.AddComponent<StartPlayButton>();
        playButton.playLevelText = Label(play);
        // Listeners are added here as the inspector would wire the OnClick lists.
        play.AddComponent<Button>().onClick.AddListener(playButton.OnButtonClick);

        var levels = Make("Levels");
        levels.AddComponent<Button>().onClick.AddListener(levels.AddComponent<LevelsButton>().OnButton);

        var progress = Make("Progress");
        progress.AddComponent<LevelsProgress>().progressText = Label(progress);

        var toggle = Make("Sound");
        toggle.AddComponent<Toggle>();
        toggle.AddComponent<SoundButton>();

        var reset = Make("Reset");
        reset.AddComponent<Button>();
        reset.AddComponent<ResetData>();
    }

    static void LevelsScene()
    {
        var scroll = Make("Menu");
        scroll.AddComponent<ScrollRect>();
        var menu = scroll.AddComponent<ScrollMenu>();
        menu.menuContainer = Make("Container", scroll);
        menu.menuContainer.AddComponent<LevelsScreens>();
        for (int page = 1; page <= 2; page++)
        {
            var sheet = Make("Page " + page, menu.menuContainer);
            for (int i = 1; i <= 20; i++)
            {
                // Level numbers run on across pages: page 2's first button is "Level 21".
                var level = Make("Level " + ((page - 1) * 20 + i), sheet);
                level.AddComponent<Button>();
                var ui = level.AddComponent<LevelsUI>();
                ui.levelText = Make("Number", level);
                ui.levelText.AddComponent<TMP_Text>();
                ui.doneIco = Make("Tick", level);
                ui.stars = Make("Stars", level).AddComponent<StarsLevel>();
                ui.stars.yellowStars = new[] { Make("Star", ui.stars.gameObject), Make("Star", ui.stars.gameObject), Make("Star", ui.stars.gameObject) };
                level.GetComponent<Button>().onClick.AddListener(ui.OnLevel);
            }
        }
        menu.buttonLeft = Make("Left").AddComponent<Button>();
        menu.buttonLeft.onClick.AddListener(menu.OnButtonLeft);
        menu.buttonRight = Make("Right").AddComponent<Button>();
        menu.buttonRight.onClick.AddListener(menu.OnButtonRight);
        Make("Back").AddComponent<Button>().onClick.AddListener(menu.OnButtonBack);

        menu.mpoints = Make("Dots").AddComponent<MenuPoints>();
        // One dot per page.
        for (int i = 1; i <= 2; i++)
        {
            var dot = Make("Dot " + i, menu.mpoints.gameObject);
            dot.AddComponent<Image>();
            dot.AddComponent<Button>().onClick.AddListener(dot.AddComponent<PointMenu>().OnClick);
        }
    }

    static void PlayScene()
    {
        var context = Make("SceneContext");
        context.AddComponent<SceneContext>();
        context.AddComponent<GameInstaller>();
        Make("CutController").AddComponent<CutController>();
        Make("TouchController").AddComponent<TouchController>();
        Make("Main Camera").AddComponent<Camera>();
        Make("Fail zone").AddComponent<WaterFail>();
        // The level is chosen by the pack's current global level, read when the scene is built.
        LevelLoader.LoadLevel(GameManager.curLevelsPack.curGlobalLevel);
    }
}
