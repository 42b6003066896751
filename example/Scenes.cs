// Does Unity's part for the game's scripts: builds the objects of each scene and wires their public
// fields as the scene would. Art and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // The prefabs, kept out of the scene: the gnomon and the Clock, Ball and Bar widgets.
    public static Gnomon gnomonPrefab;
    /// <summary>
    /// Clock, Ball and Bar, in that order. MakePrefabs makes them once, and every scene's
    /// controller is handed this same list, so MakePrefabs must run before the first Build, as
    /// Session.Start does.
    /// </summary>
    public static List<GameObject> widgets;

    // The objects of the scene built last, by name, and those that the typed clicks reach.
    public static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Build assigns controller, buttonManager and audioOnOff on every call; gameParams and
    /// selectMonster are assigned only by SettingsObjects, that is, in the SinglePlayer and
    /// TwoPlayers scenes.
    /// </summary>
    public static MyGnomonController controller;
    public static ButtonManager buttonManager;
    public static AudioOnOff audioOnOff;
    public static GameParams gameParams;
    public static SelectMonster selectMonster;

    // The one level layout, a cell of 40 units a character: # wall, 1 and 2 the gnomon and the
    // keyboard player, a and b their finish buttons, B banana, S and s a spiral pair, T a conveyor
    // turning right, R red wall, G green wall.
    public static readonly string[] level = {
        "###########",
        "#....1...a#",
        "#.........#",
        "###########",
        "#2.B.R....#",
        "#.........#",
        "#...T..S..#",
        "#.........#",
        "#.s...G..b#",
        "###########",
    };

    /// <summary>
    /// Six colours whose order fixes the order of GameState's sprite arrays and of SelectMonster's
    /// button arrays, so a pick number from 0 to 5 indexes all of them alike: pick 1 is yellow.
    /// </summary>
    static readonly string[] monsters = { "purple", "yellow", "green", "blue", "black", "red" };
    /// <summary>
    /// The inactive root objects of the scene being built; Make appends to it, and Build replaces
    /// it at the start of each call and activates it in order at the end.
    /// </summary>
    static List<GameObject> roots;

    public static void MakePrefabs()
    {
        // The gnomon is made inactive before AddComponent, so the prefab's Gnomon gets no Awake;
        // each copy that Instantiate makes is activated and awakened instead.
        GameObject gnomon = new GameObject("Gnomon");
        gnomon.SetActive(false);
        gnomonPrefab = gnomon.AddComponent<Gnomon>();
        SceneHost.KeepOutOfScene(gnomon);
        // Each widget root is inactive, so its view, added on a child, is not awakened while the
        // sprite fields are still empty.
        widgets = new List<GameObject> { Widget<ClockView>("Clock"), Widget<BallView>("Ball"), Widget<BarView>("Bar") };
    }

    // A widget: the root, its "Selector" with the view, the selector's "Indicator", and the
    // "Associated_Object".
    static GameObject Widget<T>(string name) where T : BallView, new()
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        // Gnomon.add_bclock looks the clock's view up by the child name "Selector", so this name
        // must not change.
        GameObject selector = Child("Selector", root);
        T view = selector.AddComponent<T>();
        // Placeholder sprites named after the widget, for example "Clock initial".
        view.initialBall = Art<Sprite>(name + " initial");
        view.ambiguousBall = Art<Sprite>(name + " ambiguous");
        view.reinforcedBall = Art<Sprite>(name + " reinforced");
        Child("Indicator", selector);
        Child("Associated_Object", root);
        SceneHost.KeepOutOfScene(root);
        return root;
    }

    /// <summary>
    /// Parenting happens before the SpriteRenderer is added, so a child of an inactive root stays
    /// inactive in the hierarchy and its components wait for the root's activation.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.AddComponent<SpriteRenderer>();
        return child;
    }

    /// <summary>
    /// A blank asset that carries only its name.
    /// </summary>
    static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    /// <summary>Builds the scene of that name; the objects are made inactive, wired, then activated.</summary>
    public static void Build(string scene)
    {
        Console.WriteLine("Scene: " + scene);
        roots = new List<GameObject>();
        named.Clear();
        // The Welcome objects are made before the common ones, so GameState is the first root and
        // is the first to be activated and awakened.
        if (scene == "Welcome")
            WelcomeObjects();
        // These objects are made in every scene; the scene builders below come after them because
        // they write fields of controller, which must exist by then.
        buttonManager = Make("ButtonManager").AddComponent<ButtonManager>();
        GameObject audio = Make("Audio");
        audioOnOff = audio.AddComponent<AudioOnOff>();
        audioOnOff.on = Make("AudioOn", audio);
        audioOnOff.off = Make("AudioOff", audio);
        GameObject gnomonController = Make("GnomonController");
        controller = gnomonController.AddComponent<MyGnomonController>();
        controller.gnomonObj = gnomonPrefab;
        controller.widgets = widgets;
        controller.buttonManager = buttonManager;
        controller.audioOnOff = audioOnOff;
        controller.audioClick = Art<AudioClip>("click");
        controller.endGameClip = Art<AudioClip>("end game");
        controller.myClipWin = Art<AudioClip>("win");

        // "Levels" is tested before the prefix check, because "Levels" also starts with "Level";
        // "Level3" goes to LevelObjects. Any other name, Welcome included, gets no further
        // objects.
        if (scene == "SinglePlayer" || scene == "TwoPlayers")
            SettingsObjects();
        else if (scene == "Stages")
            StagesObjects();
        else if (scene == "Levels")
            LevelsObjects();
        else if (scene == "Results")
            ResultsObjects();
        else if (scene.StartsWith("Level"))
            LevelObjects();

        // The controller comes last: its Awake hides the pause canvas and makes the clocks.
        roots.Remove(gnomonController);
        roots.Add(gnomonController);
        // Each SetActive(true) runs Awake on that root and its children, so the order of roots is
        // the order of the Awake calls.
        foreach (GameObject root in roots)
            root.SetActive(true);
    }

    // A root object is made inactive; a child is put under its parent.
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject made = new GameObject(name);
        if (parent == null)
        {
            // A root stays inactive until the end of Build, and its children inherit that through
            // activeInHierarchy, so fields can be wired before any Awake.
            made.SetActive(false);
            roots.Add(made);
        }
        else
            made.transform.parent = parent.transform;
        made.transform.position = new Vector3(x, y, 0);
        named[name] = made;
        return made;
    }

    /// <summary>
    /// The component is added straight after creation, before the caller sets its fields; the
    /// inactive root delays its Awake until then.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static Button MakeButton(string name, GameObject parent = null)
    {
        Button button = Make<Button>(name, parent);
        button.gameObject.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// Program's "one" and "reset" commands find these buttons through named by the names "One" and
    /// "Reset", so those names must match.
    /// </summary>
    static void WelcomeObjects()
    {
        GameObject state = Make("GameState");
        state.AddComponent<AudioSource>();
        GameState gameState = state.AddComponent<GameState>();
        // Both arrays follow the monsters order, with six entries each.
        gameState.characters = monsters.Select(m => Art<Sprite>(m + " monster")).ToArray();
        gameState.buttons = monsters.Select(m => Art<Sprite>(m + " button")).ToArray();
        gameState.myFont = Art<Font>("font");
        gameState.LockStagesAndLevels = true;
        MakeButton("One");
        MakeButton("Reset");
    }

    static void SettingsObjects()
    {
        gameParams = Make<GameParams>("GameParams");
        gameParams.rotationText1 = Make<Text>("RotationText1", gameParams.gameObject);
        // The same InputField objects are later given to SelectMonster as in1 and in2, so both
        // scripts see the same name fields.
        gameParams.playerName1Field = Make<InputField>("PlayerName1", gameParams.gameObject);
        gameParams.playerName2Field = Make<InputField>("PlayerName2", gameParams.gameObject);
        gameParams.slider1 = Make<Slider>("Slider1", gameParams.gameObject);
        gameParams.clockButton = MakeButton("ClockButton", gameParams.gameObject);
        gameParams.ballButton = MakeButton("BallButton", gameParams.gameObject);
        gameParams.barButton = MakeButton("BarButton", gameParams.gameObject);
        controller.gameParams = gameParams;

        selectMonster = Make<SelectMonster>("SelectMonster");
        // The buttons are named, for example, "Player1 purple"; first and second are indexed by
        // the pick numbers that Program accepts, 0 to 5.
        selectMonster.first = monsters.Select(m => MakeButton("Player1 " + m, selectMonster.gameObject)).ToArray();
        selectMonster.second = monsters.Select(m => MakeButton("Player2 " + m, selectMonster.gameObject)).ToArray();
        selectMonster.down1 = MakeButton("Down1", selectMonster.gameObject);
        selectMonster.down2 = MakeButton("Down2", selectMonster.gameObject);
        selectMonster.in1 = gameParams.playerName1Field;
        selectMonster.in2 = gameParams.playerName2Field;
    }

    static void StagesObjects()
    {
        controller.selectStage = Make<SelectStage>("SelectStage");
        // There are six locks, Stage1Lock to Stage6Lock, with ids 1 to 6. The Image goes onto the
        // object just made, which named returns by its name.
        for (int id = 1; id <= 6; id++)
        {
            Make<LockerControl>("Stage" + id + "Lock").id = id;
            named["Stage" + id + "Lock"].AddComponent<Image>();
        }
    }

    static void LevelsObjects()
    {
        controller.selectLevel = Make<SelectLevel>("SelectLevel");
        controller.selectLevel.stageText = Make<Text>("StageText", controller.selectLevel.gameObject);
        LevelText labels = Make<LevelText>("LevelText");
        // Ten labels, Label1 to Label10, which are assigned to l1 to l10 in order.
        Text[] texts = Enumerable.Range(1, 10).Select(id => Make<Text>("Label" + id, labels.gameObject)).ToArray();
        (labels.l1, labels.l2, labels.l3, labels.l4, labels.l5) = (texts[0], texts[1], texts[2], texts[3], texts[4]);
        (labels.l6, labels.l7, labels.l8, labels.l9, labels.l10) = (texts[5], texts[6], texts[7], texts[8], texts[9]);
        // Each of the ten locks carries its id, a locker object and six star objects as children,
        // all named with the level number so that no names clash.
        for (int id = 1; id <= 10; id++)
        {
            LockerControlLevels level = Make<LockerControlLevels>("Level" + id + "Lock");
            level.id = id;
            GameObject o = level.gameObject;
            level.locker = Make("Level" + id + "Locker", o);
            (level.star1, level.star2, level.star3) = (Make("Level" + id + "Star1", o), Make("Level" + id + "Star2", o), Make("Level" + id + "Star3", o));
            (level.whiteStar1, level.whiteStar2, level.whiteStar3) = (Make("Level" + id + "White1", o), Make("Level" + id + "White2", o), Make("Level" + id + "White3", o));
        }
    }

    static void ResultsObjects()
    {
        // The result texts and stars hang under one Canvas root and are activated with it.
        GameObject canvas = Make("Canvas");
        controller.resultText = Make<Text>("ResultText", canvas);
        controller.nextLevelText = Make<Text>("NextLevelText", canvas);
        (controller.star1, controller.star2, controller.star3) = (Make("Star1", canvas), Make("Star2", canvas), Make("Star3", canvas));
        (controller.whiteStar1, controller.whiteStar2, controller.whiteStar3) = (Make("WhiteStar1", canvas), Make("WhiteStar2", canvas), Make("WhiteStar3", canvas));
    }

    static void LevelObjects()
    {
        controller.canvasGame = Make("CanvasGame");
        controller.canvasGame.AddComponent<CanvasScaler>();
        controller.canvasPause = Make("CanvasPause");
        GameController game = Make<GameController>("GameController");
        game.levelText = Make<Text>("LevelNumber", controller.canvasGame);
        (controller.leftImage, controller.rightImage, controller.upImage, controller.downImage) =
            (Art<Sprite>("left"), Art<Sprite>("right"), Art<Sprite>("up"), Art<Sprite>("down"));

        // Column c and row r give x = -200 + 40c and y = 180 - 40r, so the 11 by 10 layout spans x
        // from -200 to 200 and y from 180 to -180; the '1' at row 1, column 5 lands at (0, 140).
        for (int row = 0; row < level.Length; row++)
            for (int col = 0; col < level[row].Length; col++)
                Tile(level[row][col], -200 + 40 * col, 180 - 40 * row, game);

        // These lookups need a '1', '2', 'a', 'b', 'S' and 's' in the layout, or the dictionary
        // throws; if a letter appears twice, the last tile made is used.
        controller.PlayerGnomon = named["Player1"].GetComponent<PlayerController>();
        controller.PlayerKeyboard = named["Player2"].GetComponent<PlayerController>();
        controller.PlayerGnomon.finishButton = named["Button1"];
        controller.PlayerKeyboard.finishButton = named["Button2"];
        // The two spirals are linked both ways, each pointing at the other.
        named["Spiral1"].GetComponent<Spirale>().otherSpirale = named["Spiral2"];
        named["Spiral2"].GetComponent<Spirale>().otherSpirale = named["Spiral1"];
    }

    static void Tile(char tile, float x, float y, GameController game)
    {
        // Characters with no case, such as '.', make nothing.
        switch (tile)
        {
            case '#': Solid("Wall", x, y, "Untagged"); break;
            // AddComponent<Animator>().gameObject leads back to the wall, so the wall gets both an
            // Animator and a WallRed.
            case 'R': Solid("WallRed", x, y, "WallRedBorder").AddComponent<Animator>().gameObject.AddComponent<WallRed>().myClip = Art<AudioClip>("red wall"); break;
            case 'G': Solid("WallGreen", x, y, "WallGreenBorder").AddComponent<ObstacleRemoval>().myClip = Art<AudioClip>("green wall"); break;
            case '1':
            case '2':
                // '2' makes the keyboard player and '1' the gnomon player.
                Player(tile == '2', x, y);
                if (tile == '1')
                    Trigger("Centro", x, y, 16, "Player").AddComponent<centroPath>();
                break;
            case 'a':
            case 'b':
                // 'a' makes Button1, which is the gnomon player's finish, and 'b' makes Button2,
                // which is the keyboard player's finish; both report to the level's
                // GameController.
                ButtonScript button = Trigger(tile == 'a' ? "Button1" : "Button2", x, y, 20, "Button").AddComponent<ButtonScript>();
                button.usesKeyboard = tile == 'b';
                button.gameController = game;
                break;
            case 'B':
                GameObject banana = Trigger("Banana", x, y, 20, "Banana");
                banana.AddComponent<Animator>();
                banana.AddComponent<BananaScript>().myClip = Art<AudioClip>("banana");
                break;
            case 'S':
            case 's':
                Trigger(tile == 'S' ? "Spiral1" : "Spiral2", x, y, 20, "Untagged").AddComponent<Spirale>().myClip = Art<AudioClip>("spiral");
                break;
            case 'T':
                TapisRoulant tapis = Trigger("Tapis", x, y, 2, "SpecialTile").AddComponent<TapisRoulant>();
                tapis.myGnomonController = controller;
                tapis.myClip = Art<AudioClip>("tapis");
                break;
        }
    }

    /// <summary>
    /// Every tile is a root of the scene, with a collider of 40 by 40 that fills one cell.
    /// </summary>
    static GameObject Solid(string name, float x, float y, string tag)
    {
        GameObject wall = Make(name, null, x, y);
        wall.tag = tag;
        wall.AddComponent<SpriteRenderer>();
        wall.AddComponent<BoxCollider2D>().size = new Vector2(40, 40);
        return wall;
    }

    /// <summary>
    /// The tile is built as a full wall, then its collider is shrunk to size and turned into a
    /// trigger: 20 for buttons, banana and spirals, 16 for Centro, and 2 for the conveyor.
    /// </summary>
    static GameObject Trigger(string name, float x, float y, float size, string tag)
    {
        GameObject tile = Solid(name, x, y, tag);
        tile.GetComponent<BoxCollider2D>().size = new Vector2(size, size);
        tile.GetComponent<BoxCollider2D>().isTrigger = true;
        return tile;
    }

    static void Player(bool usesKeyboard, float x, float y)
    {
        // Both players share the "Player" tag and differ only by name and usesKeyboard.
        GameObject player = Solid(usesKeyboard ? "Player2" : "Player1", x, y, "Player");
        player.GetComponent<BoxCollider2D>().size = new Vector2(24, 24);
        // The body is kinematic, and the collider of 24 is smaller than a 40-unit cell.
        player.AddComponent<Rigidbody2D>().isKinematic = true;
        player.AddComponent<PlayerController>().usesKeyboard = usesKeyboard;
    }
}
