// Stands in for the engine's scenes and player: builds the game's levels from the project's own
// classes on the engine stand-in, with blank placeholders for art, runs the frames on the clock and
// turns what the viewer looks at into trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The list index is the level number that Application.LoadLevel takes: 0 Boot, 1 Menu, and 2
    /// to 5 build Room with that same number. So a LoadLevel parameter of "2" opens Room(2), and
    /// "1" returns to Menu.
    /// </summary>
    public static void Register()
    {
        Host.Levels = new List<Action> { Boot, Menu, () => Room(2), () => Room(3), () => Room(4), () => Room(5) };
    }

    public static GameObject Node(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // With no parent, the null-conditional gives a null transform parent and the object is a
        // root.
        go.transform.parent = parent?.transform;
        return go;
    }

    /// <summary>A blank placeholder that is drawn, or hidden.</summary>
    public static GameObject Make(string name, GameObject parent = null, bool shown = true)
    {
        GameObject go = Node(name, parent);
        // Whether the object counts as shown is this renderer's enabled flag:
        // ApplicationUtils.ShowObject toggles it, and Program.Show lists only enabled ones.
        go.AddComponent<Renderer>().enabled = shown;
        go.GetComponent<Renderer>().material.color = Color.gray;
        return go;
    }

    /// <summary>A gaze-dwell button with its halo.</summary>
    public static CenterSelection Button(string name, FunctionType function, string parameter = "", GameObject parent = null, bool shown = true)
    {
        GameObject go = Make(name, parent, shown);
        go.AddComponent<Halo>();
        CenterSelection button = go.AddComponent<CenterSelection>();
        button.FunctionToCall = function;
        button.FunctionParameter = parameter;
        return button;
    }

    static GameObject Text(string name, GameObject parent, string text, bool shown = true)
    {
        GameObject go = Make(name, parent, shown);
        go.AddComponent<TextMesh>().text = text;
        return go;
    }

    static void Boot()
    {
        Node("DemoGui").AddComponent<DemoGui>();
    }

    static void Menu()
    {
        Node("GlobalScripts").AddComponent<ApplicationGlobalScript>();
        Button("CalibrationPoint", FunctionType.Calibrate);
        GameObject menu = Node("Menu");
        MenuScript script = menu.AddComponent<MenuScript>();
        script.button_Buy = Make("Button_BUY", menu);
        foreach (string character in new[] { "Girl", "Alien", "Skeleton", "GirlBikini" })
            Button("Enter" + character, FunctionType.Function, "Load" + character, menu).gameObject.AddComponent<ButtonAnimation>();
        // Starts hidden and loads level 2 when selected.
        Button("EnterBathroom", FunctionType.LoadLevel, "2", menu, false).gameObject.AddComponent<ButtonAnimation>();
        script.button_Enter_Volcano = Entry("EnterVolcano", menu);
        script.button_Enter_Sea = Entry("EnterSea", menu);

        // Reading Instance here loads the saved settings on first use. Each "Checked" marker is
        // shown or hidden to match its stored flag.
        ApplicationSettings.SettingsValues settings = ApplicationSettings.Instance.Settings;
        Make("Checked", Button("Button_AutomaticCorrection", FunctionType.Function, "AutomaticCorrectionToggle").gameObject, settings.AutomaticCorrection);
        Make("Checked", Button("Button_SmoothMoves", FunctionType.Function, "SmoothToggle").gameObject, settings.EnableSmoothHeadtracking);
        Make("Checked", Button("Button_Crosshair", FunctionType.Function, "CrosshairToggle").gameObject, settings.ShowCross);
        // The label is built once from the value at build time, for example "Eye Distance 0.06".
        Text("Name", Node("Button_EyeDistance"), "Eye Distance " + settings.EyeDistance);
        Button("EyeDistancePlus", FunctionType.Function, "EyeDistancePlus");
        Button("EyeDistanceMinus", FunctionType.Function, "EyeDistanceMinus");
        Button("ResetSettings", FunctionType.Function, "ResetSettingsDefaults");
        Button("Exit", FunctionType.ExitApplication);
    }

    static GameObject Entry(string name, GameObject menu)
    {
        // The function parameter equals the button name, for example "EnterVolcano". The button
        // starts hidden.
        GameObject entry = Button(name, FunctionType.Function, name, menu, false).gameObject;
        entry.AddComponent<ButtonAnimation>();
        // Starts empty and hidden.
        Text("EntriesLeft", entry, "", false);
        return entry;
    }

    /// <summary>
    /// Levels 4 and 5 are closed without a purchase once their count reaches 0: level 4 reads the
    /// Volcano count and level 5 the Sea count. Levels 2 and 3 are never checked, and no count is
    /// used up here.
    /// </summary>
    static void Room(int level)
    {
        // DemoGui's NEXT and BACK reach levels 4 and 5 past the menu, so the trial is kept here too.
        if (level > 3 && !ApplicationGameData.IsPack01Purchased && (level == 4 ? ApplicationGameData.EnteredTimesVolcano : ApplicationGameData.EnteredTimesSea) == 0)
        {
            // Returning here builds nothing. Step has already destroyed the previous level's
            // objects, so the level stays empty, with no BackToMenu button.
            Debug.Log("No entries left: level " + level + " stays closed");
            return;
        }
        GameObject prefabs = Node("Prefabs");
        // The character models are built under this inactive root, so they and their components
        // start inactive.
        prefabs.SetActive(false);
        GameObject camera = Node("Dive_Camera");
        Make("Cube", camera);
        GameObject start = Node("StartPoint");
        start.transform.position = new Vector3(0, 0, -2);

        GameObject scripts = Node("LevelScripts");
        LevelScript levelScript = scripts.AddComponent<LevelScript>();
        // The walk start at (0, 0, -2) goes to LevelScript.
        levelScript._startPosition = start;
        levelScript._camera = camera;
        LevelScriptRoom room = scripts.AddComponent<LevelScriptRoom>();
        // The trailing names become clothing children of the model's Body, for example BikiniTop
        // and BikiniBottom for Girl.
        room.girl = Character("Girl", prefabs, "BikiniTop", "BikiniBottom");
        room.alien = Character("Alien", prefabs);
        room.skeleton = Character("Skeleton", prefabs);
        room.bikiniGirl = Character("BikiniGirl", prefabs, "FCas_Shirt3", "FCasPant1");
        room.dive_camera = camera;

        room.mirrorWall = Make("MirrorWall");
        // Tagged so code elsewhere can find the wall and its "Mirror" child by tag.
        room.mirrorWall.tag = "MirrorWall";
        room.mirrorWall.transform.position = new Vector3(0, -3, 4);
        MirrorWall wall = room.mirrorWall.AddComponent<MirrorWall>();
        wall.MirrorObjects = new[] { Make("MirrorImage", room.mirrorWall) };
        Make("Mirror", room.mirrorWall).tag = "Mirror";
        Node("MirrorStartPoint").transform.position = new Vector3(0, 0, 6);

        Waypoint("Waypoint1", new Vector3(-2, 0, 0), "", "");
        // Reaching this point calls PlayerOnTheMirror and leaving it calls HideMirror. Waypoint1
        // passes empty names, so it calls nothing on either.
        Waypoint("WaypointMirror", new Vector3(0, 0, 2), "PlayerOnTheMirror", "HideMirror");
        Button("BackToMenu", FunctionType.LoadLevel, "1");
    }

    static GameObject Character(string name, GameObject prefabs, params string[] clothes)
    {
        GameObject model = Make(name, prefabs);
        model.AddComponent<Animator>();
        model.AddComponent<CharacterControl>().mainEntity = model;
        // Builds the path model/Neck/Cameras, with Camera_left and Camera_right under it.
        GameObject cameras = Node("Cameras", Node("Neck", model));
        Node("Camera_left", cameras).AddComponent<Camera>();
        Node("Camera_right", cameras).AddComponent<Camera>();
        GameObject body = Node("Body", model);
        body.AddComponent<SkinnedMeshRenderer>();
        foreach (string cloth in clothes)
            Make(cloth, body);
        return model;
    }

    static void Waypoint(string name, Vector3 position, string enter, string leave)
    {
        CenterSelection point = Button(name, FunctionType.GoToPoint);
        point.transform.position = position;
        point.EnterPointExecute = enter;
        point.LeavePointExecute = leave;
        point.gameObject.AddComponent<WaypointScript>();
    }
}

public static class Program
{
    static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
    /// <summary>
    /// Starts at 0, so the first frame's delta covers all the time since the clock started.
    /// </summary>
    static double last;

    /// <summary>Runs frames on the clock, about 60 a second, for that many seconds.</summary>
    static void Run(double seconds)
    {
        double end = clock.Elapsed.TotalSeconds + seconds;
        while (clock.Elapsed.TotalSeconds < end && !Host.QuitRequested)
        {
            Thread.Sleep(16);
            double now = clock.Elapsed.TotalSeconds;
            Host.Step((float)(now - last));
            last = now;
        }
    }

    static void Show(string what)
    {
        // Only renderers that are enabled. The texts are those of shown objects that carry a
        // TextMesh, and the labels are the ones drawn in the last OnGUI pass.
        IEnumerable<Renderer> shown = UnityEngine.Object.FindObjectsOfType<Renderer>().Where(r => r.enabled);
        Console.WriteLine(what + " -> level " + Application.loadedLevel
            + " | shown: " + string.Join(", ", shown.Select(r => r.name))
            + " | texts: " + string.Join(", ", shown.Select(r => r.GetComponent<TextMesh>()).Where(t => t != null).Select(t => "'" + t.text + "'"))
            + " | labels: " + string.Join(", ", Host.Labels));
    }

    /// <summary>
    /// Each argument is an object name to gaze at, or NEXT or BACK. LoadLevel only queues level 0,
    /// which is built at the end of the first frame that Run steps.
    /// </summary>
    public static void Main(string[] names)
    {
        Scenes.Register();
        Application.LoadLevel(0);
        Run(0.2);
        Show("start");
        foreach (string name in names)
        {
            if (Host.QuitRequested)
                break;
            if (name == "NEXT" || name == "BACK")
            {
                // A screen point from the top left. GUI.Button returns true for a button whose
                // rect contains it during the next frame's first OnGUI pass, and Click is cleared
                // after that pass.
                Host.Click = new Vector2(45, name == "NEXT" ? 495 : 555);
                Run(0.2);
                Show(name);
                continue;
            }
            GameObject target = GameObject.Find(name);
            if (target == null)
            {
                Console.WriteLine(name + ": no such object here, skipped");
                continue;
            }
            CenterSelection selector = target.GetComponent<CenterSelection>();
            // Gaze enters, then frames run for the object's dwell time plus 0.1 s so
            // CenterSelection can act. For example, 2000 milliseconds runs 2.1 s, and an object
            // without CenterSelection gets 0.1 s.
            target.SendMessage("OnTriggerEnter");
            Run((selector != null ? selector.milliseconds : 0) / 1000.0 + 0.1);
            // Keeps stepping in 0.1 s slices while a walk is under way, so a GoToPoint move ends
            // before gaze leaves. If LevelScripts or its LevelScript is missing, the chain gives
            // null, which is not true, and the loop ends.
            while (GameObject.Find("LevelScripts")?.GetComponent<LevelScript>()?.IsWalking == true && !Host.QuitRequested)
                Run(0.1);
            // Gaze leaves the object, then one more short run before the state is printed.
            target.SendMessage("OnTriggerExit");
            Run(0.1);
            Show(name);
        }
        if (Host.QuitRequested)
            Console.WriteLine("The application quit.");
    }
}
