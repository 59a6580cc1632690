// The host's part, which Unity would play: builds in code the scenes that Unity would load from scene files,
// wires their buttons, and plays them from commands typed one a line.
using System;
using System.Globalization;
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.Enums;
using Assets.Scripts.Helpers;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Touching Host first runs its static constructor, which registers the three scene builders, so
// Start can then load scene 0, the title scene.
Host.Start();
string line;
// Reading stops at the end of input, where ReadLine gives null, or once Quit has been set by the
// application's quitting event, which is checked before each line is read.
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
    Host.Execute(line);
}

/// <summary>
/// Drives the stub engine by hand: each typed line becomes one simulated input or query, followed
/// by a run of fixed-length frames.
/// </summary>
public static class Host
{
    /// <summary>
    /// Seconds per simulated frame, so "wait 1" runs 50 frames.
    /// </summary>
    public const float Step = 0.02f;
    public static bool Quit;
    /// <summary>
    /// The object that last got OnMouseEnter, kept so that hovering a different object first sends
    /// OnMouseExit to this one.
    /// </summary>
    private static GameObject hovered;

    /// <summary>
    /// Build indices 0, 1 and 2 map to the title, sponsor and game scenes; registering the same
    /// index again would replace its builder.
    /// </summary>
    static Host()
    {
        Application.quitting += () => Quit = true;
        SceneManager.Register(0, BuildTitle);
        SceneManager.Register(1, BuildSponsor);
        SceneManager.Register(2, BuildGame);
    }

    /// <summary>
    /// Can be called again to restart: it clears the quit flag and the hover, then loads scene 0,
    /// which marks every object of the scene before as destroyed.
    /// </summary>
    public static void Start()
    {
        Quit = false;
        hovered = null;
        SceneManager.LoadScene(0);
    }

    // click PATH, hover PATH, key NAME, wait SECONDS or look; then at least one frame runs.
    public static void Execute(string line)
    {
        // Splitting at the first space only keeps a path with spaces whole, so "hover Main Camera"
        // gives the command "hover" and the argument "Main Camera"; an empty line gives an empty
        // command, which prints the help and still runs a frame.
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1].Trim() : "";
        var frames = 1;
        switch (words[0])
        {
            case "click":
            case "hover":
                // A path that matches nothing leaves target null, so the command does nothing but
                // run its frame.
                var target = GameObject.Find(argument);
                var button = target?.GetComponent<Button>();
                // Clicking an object that has a Button presses it directly, with no mouse
                // messages; hovering a Button, or clicking any other object, goes through the
                // mouse messages instead.
                if (button != null && words[0] == "click")
                {
                    button.Press();
                }
                else if (target != null)
                {
                    // Hovering the same object twice repeats OnMouseEnter with no exit in between.
                    if (target != hovered)
                    {
                        hovered?.SendMessage("OnMouseExit");
                    }
                    target.SendMessage("OnMouseEnter");
                    hovered = target;
                    if (words[0] == "click")
                    {
                        target.SendMessage("OnMouseUp");
                    }
                }
                break;
            case "key":
                // The button is held for this command's single frame and released after it, so
                // Input.GetButton reports it as held in exactly one frame.
                Input.SetButton(argument, true);
                break;
            case "wait":
                float seconds;
                // An unparsable number leaves seconds at 0, and the invariant culture makes "0.5"
                // read the same on every machine.
                float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
                // "wait 0.5" gives 0.5 / 0.02 = 25 frames; a zero, negative or unparsable wait
                // still runs one frame.
                frames = Math.Max(1, (int)Math.Round(seconds / Step));
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("commands: click PATH, hover PATH, key NAME, wait SECONDS, look");
                break;
        }
        // Each frame advances the stub clock by Step, and a frame that quits the application ends
        // the run early.
        for (var i = 0; i < frames && !Quit; i++)
        {
            SceneManager.RunFrame(Step);
        }
        if (words[0] == "key")
        {
            Input.SetButton(argument, false);
        }
    }

    /// <summary>
    /// Prints the loaded level, each object tree from its root down, the main camera's position if
    /// an object tagged MainCamera has a Camera, and the x position of a HazardPanel if one exists.
    /// </summary>
    private static void Look()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        foreach (var root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
        {
            Show(root, "");
        }
        if (Camera.main != null)
        {
            Console.WriteLine("camera " + Camera.main.transform.position);
        }
        var hazardPanel = UnityEngine.Object.FindObjectOfType<HazardPanel>();
        if (hazardPanel != null)
        {
            Console.WriteLine("HazardPanel x " + hazardPanel.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// One line per object: its slash-joined path, then its text in quotes, its sprite's name in
    /// brackets, "disabled" for a disabled Button and "playing" for a playing AudioSource, as in
    /// Canvas/LogoImage [logo].
    /// </summary>
    private static void Show(Transform transform, string parentPath)
    {
        var path = parentPath + transform.name;
        var text = transform.GetComponent<Text>();
        // An Image's sprite wins; a SpriteRenderer's is used only where there is no Image or its
        // sprite is null.
        var sprite = transform.GetComponent<Image>()?.sprite ?? transform.GetComponent<SpriteRenderer>()?.sprite;
        var button = transform.GetComponent<Button>();
        var audio = transform.GetComponent<AudioSource>();
        Console.WriteLine(path
            + (text != null ? " \"" + text.text + "\"" : "")
            + (sprite != null ? " [" + sprite.name + "]" : "")
            + (button != null && !button.enabled ? " disabled" : "")
            + (audio != null && audio.isPlaying ? " playing" : ""));
        foreach (Transform child in transform)
        {
            // A child that is itself inactive is left out with its whole subtree, while a root is
            // printed whatever its own state.
            if (child.gameObject.activeSelf)
            {
                Show(child, path + "/");
            }
        }
    }

    /// <summary>
    /// All references are set while the scene is built, and SceneManager.LoadScene enables the new
    /// objects only after the builder returns, so each component already has them when it wakes.
    /// </summary>
    private static void BuildTitle()
    {
        var canvas = new GameObject("Canvas");
        var logo = Child(canvas, "LogoImage").AddComponent<Image>();
        logo.sprite = new Sprite { name = "logo" };
        var loader = new GameObject("SceneLoader").AddComponent<LoadScene>();
        loader.LogoImage = logo;
        loader.SponsorSprite = new Sprite { name = "sponsor" };
        AddButton(canvas, "StartBtn", loader.StartGame);
    }

    private static void BuildSponsor()
    {
        new GameObject("SponsorScene").AddComponent<SponsorSceneController>();
        var link = AddButton(new GameObject("Canvas"), "SponsorLinkBtn");
        var opener = link.gameObject.AddComponent<URLOpenor>();
        link.onClick.AddListener(() => opener.OpenUrl("https://example.org/"));
    }

    /// <summary>
    /// Panels are built, filled with labels and buttons and switched off where they must start
    /// hidden; the boiler, built last, is wired back into the earlier carbon monoxide panel.
    /// </summary>
    private static void BuildGame()
    {
        // The MainCamera tag is what Camera.main looks up, so Look and any script using
        // Camera.main find this camera.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<MoveCameraToHazard>();
        var waypoints = new GameObject("Waypoints") { tag = "Waypoints" };
        // One waypoint per HazardRoom value, named after it and spaced 20 units apart along x, so
        // a room with value 1 gets (20, 2, -5).
        foreach (HazardRoom room in Enum.GetValues(typeof(HazardRoom)))
        {
            Child(waypoints, room.ToString(), new Vector3(20 * (int)room, 2, -5));
        }
        var app = new GameObject("App").AddComponent<AppController>();
        var canvas = new GameObject("Canvas");
        var ui = canvas.AddComponent<UIController>();

        var globalPanel = Child(canvas, "GlobalPanel");
        ui.GlobalPanel = globalPanel.AddComponent<GlobalPanel>();
        Label(globalPanel, "RoomTitleText", "");
        Label(globalPanel, "DiscoveredHazardsText", "");
        // GoToRoom receives true for the previous room and false for the next.
        AddButton(globalPanel, "PreviousRoomBtn", () => app.GoToRoom(true));
        AddButton(globalPanel, "NextRoomBtn", () => app.GoToRoom(false));

        var tutorialPanel = Child(canvas, "TutorialPanel");
        var tutorial = tutorialPanel.AddComponent<TutorialController>();
        tutorial.TutorialMessages = new[] { "Walk through the rooms of the home.", "Click a hazard to see what it can do.", "Fix every hazard that you find." };
        Label(tutorialPanel, "TitleText", "WELCOME HOME");
        Label(tutorialPanel, "DescriptionText", "");
        AddButton(tutorialPanel, "NextBtn", tutorial.NextMessage);
        AddButton(tutorialPanel, "PreviousBtn", tutorial.PreviousMessage);
        // Skip hides the tutorial panel and shows the global panel.
        var skip = AddButton(tutorialPanel, "SkipBtn", () => tutorialPanel.SetActive(false), () => globalPanel.SetActive(true));
        skip.image.enabled = false;
        Label(skip.gameObject, "Text", "SKIP");

        // Starts shifted left by 0.193 of the screen width, which on the stub's 800-pixel screen
        // is -154.4.
        var hazardPanel = Child(canvas, "HazardPanel", new Vector3(-Screen.width * .193f, 0, 0));
        ui.HazardPanel = hazardPanel.AddComponent<HazardPanel>();
        Label(hazardPanel, "TitleText", "");
        Label(hazardPanel, "DescriptionText", "");
        AddButton(hazardPanel, "ConsequencesButton");
        AddButton(hazardPanel, "FixButton");
        // Clicking it calls CloseHazardPanel; it starts hidden, and the boiler is given the same
        // object below.
        ui.HazardPanelButton = AddButton(canvas, "HazardPanelButton", ui.CloseHazardPanel).gameObject;
        ui.HazardPanelButton.SetActive(false);
        var carbonMonoxidePanel = Child(canvas, "CarbonMonoxidePanel");
        Label(carbonMonoxidePanel, "Text", "CARBON MONOXIDE: you can't see it or smell it, and it can kill.");
        // Its listener is added only once the boiler exists, because it needs the boiler's
        // controller.
        var back = AddButton(carbonMonoxidePanel, "BackBtn");
        carbonMonoxidePanel.SetActive(false);

        var congratzPanel = Child(canvas, "CongratzPanel");
        ui.CongratzPanel = congratzPanel;
        var end = congratzPanel.AddComponent<EndGameController>();
        end.NextTitle = "WHAT NOW?";
        end.NextMessage = "Play again, or quit.";
        Label(congratzPanel, "TitleText", "WELL DONE!");
        Label(congratzPanel, "DescriptionText", "Every hazard in the home is fixed.");
        AddButton(congratzPanel, "NextBtn", end.NextPanel);
        AddButton(congratzPanel, "ReplayBtn", app.ResetGame);
        AddButton(congratzPanel, "QuitBtn", app.ExitApplication);
        // StayInGame runs, then the congratulations panel is hidden and the global panel shown.
        AddButton(congratzPanel, "StayBtn", end.StayInGame, () => congratzPanel.SetActive(false), () => globalPanel.SetActive(true));

        var boiler = AddHazard("Boiler", HazardRoom.Kitchen, 2, "BOILER", "The boiler has not been serviced for years.");
        var boilerHazard = boiler.gameObject.AddComponent<BoilerHazard>();
        boilerHazard.CarbonMonoxidePanel = carbonMonoxidePanel;
        boilerHazard.HazardPanel = hazardPanel;
        boilerHazard.HazardPanelButton = ui.HazardPanelButton;
        // The back button returns the boiler to its "Normal" state.
        back.onClick.AddListener(() => boiler.SetHazardState("Normal"));

        var wardrobe = AddHazard("Wardrobe", HazardRoom.KidsRoom, 0, "WARDROBE", "The tall wardrobe is not fixed to the wall.");
        // Built hidden and handed to the wardrobe's furniture behaviour as its only sticker.
        var sticker = Child(wardrobe.gameObject, "Sticker");
        sticker.SetActive(false);
        wardrobe.gameObject.AddComponent<GeneralFurnitureHazardBehaviour>().stickers = new[] { sticker };
        // Depends on the child name "CameraPosition" given in AddHazard, so the two must stay in
        // step.
        wardrobe.transform.FindChild("CameraPosition").GetComponent<RotateTowardsMe>().LookAtMe = true;

        AddHazard("Pan", HazardRoom.Kitchen, -2, "PAN", "The pan's handle sticks out over the edge of the hob.");
    }

    /// <summary>
    /// Five children: Normal, the only one that starts active, then Fixed, Broken with its audio, a
    /// red Bullseye one unit up and a CameraPosition one unit up and two back.
    /// </summary>
    private static HazardController AddHazard(string name, HazardRoom room, float x, string title, string description)
    {
        var hazardObject = new GameObject(name);
        // A room with value 1 and x = 2 puts the hazard at (22, 1, 3), two units right of that
        // room's waypoint.
        hazardObject.transform.position = new Vector3(20 * (int)room + x, 1, 3);
        var hazard = hazardObject.AddComponent<HazardController>();
        hazard.Room = room;
        hazard.Title = title;
        hazard.Description = description;
        Child(hazardObject, "Normal");
        Child(hazardObject, "Fixed").SetActive(false);
        var broken = Child(hazardObject, "Broken");
        broken.AddComponent<AudioSource>();
        broken.AddComponent<PlayAudio>();
        broken.SetActive(false);
        var bullseye = Child(hazardObject, "Bullseye", new Vector3(0, 1, 0));
        bullseye.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "target_red" };
        bullseye.AddComponent<ScaleHelper>();
        bullseye.AddComponent<BullseyeScale>();
        bullseye.AddComponent<LookAtCamera>();
        bullseye.SetActive(false);
        Child(hazardObject, "CameraPosition", new Vector3(0, 1, -2)).AddComponent<RotateTowardsMe>();
        return hazard;
    }

    /// <summary>
    /// An omitted position is (0, 0, 0), which places the child at its parent's origin.
    /// </summary>
    private static GameObject Child(GameObject parent, string name, Vector3 localPosition = default)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    private static void Label(GameObject parent, string name, string text)
    {
        Child(parent, name).AddComponent<Text>().text = text;
    }

    /// <summary>
    /// Listeners are added in the order given; a button given none is wired later or stays without
    /// listeners.
    /// </summary>
    private static Button AddButton(GameObject parent, string name, params UnityAction[] calls)
    {
        var buttonObject = Child(parent, name);
        buttonObject.AddComponent<Image>();
        var button = buttonObject.AddComponent<Button>();
        foreach (var call in calls)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }
}
