// The two scenes of the game, built in code as Unity's scene files would build them: objects,
// children, serialized fields set by name, and blank sprites as placeholder art.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each Build method runs inside SceneManager.Advance while Engine.loading is set, so no Awake or
/// OnEnable fires until the whole scene exists.
/// </summary>
public static class Scenes
{
    public const string Menu = "Menu";
    public const string Gameplay = "Gameplay";

    /// <summary>
    /// Menu is added first and so gets build index 0, the scene Program.Start loads.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene(Menu, BuildMenu);
        SceneManager.AddScene(Gameplay, BuildGameplay);
    }

    static void BuildMenu()
    {
        // When the menu is loaded again, this new GameManager finds the kept one in
        // Singleton.Awake and destroys itself along with its ButtonSound child.
        GameManager manager = Make("GameManager", null).AddComponent<GameManager>();
        manager.buttonSound = Make("ButtonSound", manager.transform).AddComponent<AudioSource>();
        Transform ui = Make("UI", null).transform;

        MainMenu main = Screen<MainMenu>(ui, SCREEN_NAME.MAIN_MENU);
        // Set hands back the object it stored, so the Settings object gets its SettingsMenu in the
        // same line.
        Set(main, "settingsObject", Make("Settings", main.transform)).AddComponent<SettingsMenu>();

        LocationSelection locations = Screen<LocationSelection>(ui, SCREEN_NAME.LOCATIOIN_SELECTION);
        Set(locations, "locations", Enumerable.Range(1, 10).Select(i => Make("Location" + i, locations.transform)).ToArray());
        // Children copies the list, and each Lock goes under a location rather than under
        // locations, so every one of the ten gets exactly one.
        foreach (Transform location in locations.transform.Children())
        {
            Make("Lock", location);
        }

        LevelSelection levels = Screen<LevelSelection>(ui, SCREEN_NAME.LEVEL_SELECTION);
        Set(levels, "controllerText", Label("Controls", levels.transform, "ARROWS"));
        Set(levels, "modeText", Label("Difficulty", levels.transform, "EASY"));

        SelectionMenu buses = Screen<SelectionMenu>(ui, SCREEN_NAME.SELECTION_MENU);
        Set(buses, "selectionVehicles", Enumerable.Range(1, 4).Select(i => Make("Bus" + i, buses.transform)).ToArray());
        Set(buses, "lockObject", Make("Lock", buses.transform));
        Set(buses, "watchVideo", Make("WatchVideo", buses.transform));
        Set(buses, "dialogueBox", Make("DialogueBox", buses.transform));
        buses.Camera = Make("Camera", buses.transform);

        Screen<ModeSelection>(ui, SCREEN_NAME.MODE_SELECTION);

        LoadingScreen loading = Screen<LoadingScreen>(ui, SCREEN_NAME.LOADING);
        loading.loadingBar = Picture("Bar", loading.transform);
        loading.loadingPercentageText = Label("Percent", loading.transform, "0 %");
        loading.sceneName = Gameplay;

        // Manage runs last so that the screens array, taken from UI's children, holds every screen
        // built above.
        Manage(ui, SCREEN_NAME.MAIN_MENU);
    }

    static void BuildGameplay()
    {
        GameController controller = Make("GameController", null).AddComponent<GameController>();
        // Ten locations of ten levels each, indexed by Timer as currentLocation - 1 and
        // currentLevel - 1, so both choices run 1 to 10.
        controller.locations = new Location[10];
        for (int location = 0; location < 10; location++)
        {
            controller.locations[location] = new Location { levels = new Level[10] };
            for (int level = 0; level < 10; level++)
            {
                // Each level gets its own Destinations object with one Stop, a hundred in all,
                // every one under GameController.
                Transform destinations = Make("Destinations", controller.transform).transform;
                // For location 0 and level 2 the text is "Town 1, stop 3".
                Make("Stop", destinations).AddComponent<Destination>().destinationText = "Town " + (location + 1) + ", stop " + (level + 1);
                // Level index 0 lasts 90 s, and index 9 lasts 90 + 270 = 360 s.
                controller.locations[location].levels[level] = new Level { LevelTime = 90 + 30 * level, Destinations = destinations };
            }
        }
        // Timer.Start reads GameManager.CONTROLLER; the refresh after building sends every Awake,
        // GameController's included, before the first frame runs any Start.
        Make("Timer", null).AddComponent<Timer>();
        Player player = Make("Player", null).AddComponent<Player>();
        player.ThisRigidBody = player.gameObject.AddComponent<Rigidbody>();
        // One MiniMap object is shared by the HUD and by the pause, complete and game over
        // screens.
        GameObject miniMap = Make("MiniMap", null);
        Transform ui = Make("UI", null).transform;

        GamePlayUI hud = Screen<GamePlayUI>(ui, SCREEN_NAME.GAME_PLAY);
        Transform h = hud.transform;
        hud.MiniMap = miniMap;
        Set(hud, "miniMap", Make("MiniMapView", h));
        // The false flag makes a popup start hidden.
        Set(hud, "insObj", Make("Instructions", h, false));
        Set(hud, "healthBar", Picture("Health", h));
        Set(hud, "moodImage", Picture("Mood", h));
        foreach (string mood in new[] { "happy", "straight", "sad" })
        {
            // Each mood sprite is named after its field, so the printed Mood image shows which one
            // is current.
            Set(hud, mood, new Sprite { name = mood });
        }
        Set(hud, "coinsText", Label("Coins", h, "0"));
        // The Amount label is active but hidden through its inactive Reward parent.
        Set(hud, "rewardText", Label("Amount", Make("Reward", h, false).transform, ""));
        Set(hud, "dangerSheet", Make("DangerSheet", h, false));
        Set(hud, "emptyBusMessage", Make("EmptyBusMessage", h, false));
        Set(hud, "refillMessage", Make("RefillMessage", h, false));
        Set(hud, "repairMessage", Make("RepairMessage", h, false));
        // The stored object's transform parents the bar and the progress label, the same pattern
        // the repair and dropping indicators use.
        Transform refill = Set(hud, "refillIndicator", Make("RefillIndicator", h, false)).transform;
        Set(hud, "refillLoadingBar", Picture("Bar", refill));
        Set(hud, "refillBarProgress", Label("Progress", refill, ""));
        Transform repair = Set(hud, "repairIndicator", Make("RepairIndicator", h, false)).transform;
        Set(hud, "repairLoadingBar", Picture("Bar", repair));
        Set(hud, "repairBarProgress", Label("Progress", repair, ""));
        Transform dropping = Set(hud, "droppingPassengersMessage", Make("DroppingPassengersMessage", h, false)).transform;
        Set(hud, "droppingLoadingBar", Picture("Bar", dropping));
        Set(hud, "droppingBarProgress", Label("Progress", dropping, ""));
        Set(hud, "destinationText", Label("Text", Set(hud, "destinationMessage", Make("DestinationMessage", h, false)).transform, ""));

        Screen<GamePause>(ui, SCREEN_NAME.PAUSE).MiniMap = miniMap;
        LevelComplete complete = Screen<LevelComplete>(ui, SCREEN_NAME.LEVEL_COMPLETE);
        complete.MiniMap = miniMap;
        Transform dialogue = Make("DialogueBG", complete.transform).transform;
        Set(complete, "coins", Label("Coins", dialogue, ""));
        Set(complete, "completionTime", Label("Time", dialogue, ""));
        Make("Next", dialogue);
        Screen<GameOver>(ui, SCREEN_NAME.GAME_OVER).MiniMap = miniMap;

        Manage(ui, SCREEN_NAME.GAME_PLAY);
    }

    /// <summary>
    /// The parent is set before SetActive, and while a scene is being built SetActive only records
    /// the flag.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Screen<T>(Transform ui, SCREEN_NAME screenName) where T : UIScreen, new()
    {
        // Every screen starts inactive and is named after its type; UIManager.Start later turns on
        // the start screen only.
        T screen = Make(typeof(T).Name, ui, false).AddComponent<T>();
        screen.screenName = screenName;
        return screen;
    }

    /// <summary>The scene's UIManager, on the UI object, over every screen under it.</summary>
    static void Manage(Transform ui, SCREEN_NAME startScreen)
    {
        UIManager manager = ui.gameObject.AddComponent<UIManager>();
        // Every child of ui must carry a UIScreen, since Show touches the gameObject of each
        // entry.
        Set(manager, "screens", ui.Children().Select(t => t.GetComponent<UIScreen>()).ToArray());
        Set(manager, "startScreen", startScreen);
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent)
    {
        Image image = Make(name, parent).AddComponent<Image>();
        // Each image gets its own sprite named blank, which the host prints beside its fill.
        image.sprite = new Sprite { name = "blank" };
        return image;
    }

    /// <summary>Sets a serialized field by its name, as a scene file does.</summary>
    static T Set<T>(object target, string field, T value)
    {
        // NonPublic reaches private [SerializeField] fields declared on the target's own type; a
        // misspelt name makes GetField return null, and then the call throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return value;
    }

    static Transform[] Children(this Transform parent)
    {
        // The children are copied into an array, so later reparenting doesn't change what a caller
        // iterates.
        return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).ToArray();
    }
}
