/*
 * Drives the game's scripts frame by frame and asserts what they leave behind: each test resets
 * the shared static state, loads a level or builds objects with Scenes, then steps frames through
 * Host. Gaze imitates looking at a selector by sending OnTriggerEnter, stepping frames and sending
 * OnTriggerExit. Click feeds one mouse click to the GUI, and Shown and Text read what a player
 * would see. Calling NewRun again with Host.PlayerPrefsFile imitates quitting and restarting, so
 * only what went into PlayerPrefs survives. Frames step 1/60 second each, and the dwell tests also
 * sleep the thread past a selector's milliseconds before the next frame.
 */
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// The scripts keep static state (ApplicationUtils, the stand-in's objects), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, numbered as there, on the levels that the example builds,
/// then the rules that the jobs rest on. Each test is a new run with its own PlayerPrefs file.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Each test gets a fresh temporary PlayerPrefs file, so no saved entries, settings or
    /// calibration carry over from another test.
    /// </summary>
    public JobTests() => NewRun(Path.GetTempFileName());

    /// <summary>
    /// Resets what a real restart would: Host with the given PlayerPrefs file, the settings
    /// singleton, and the static flags in ApplicationUtils and ApplicationGameData. Passing the
    /// current Host.PlayerPrefsFile keeps saved values, while a new file starts clean.
    /// </summary>
    static void NewRun(string playerPrefsFile)
    {
        Host.Reset(playerPrefsFile);
        // Clearing the private static instance means the next use of ApplicationSettings.Instance
        // cannot return the object from the previous run.
        typeof(ApplicationSettings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        ApplicationUtils.Calibrated = false;
        ApplicationUtils.CharacterType = CharacterType.Girl;
        ApplicationGameData.IsPack01Purchased = false;
        Scenes.Register();
    }

    /// <summary>
    /// Each step is 1/60 second, so 60 frames stand for one second; Job17's 30 frames are half a
    /// second.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Host.Step(1 / 60f);
    }

    /// <summary>
    /// Every test that loads a level relies on these three frames having run before it looks at the
    /// scene.
    /// </summary>
    static void Load(int level)
    {
        Application.LoadLevel(level);
        Frames(3);
    }

    /// <summary>
    /// Setting milliseconds to 0 drops the dwell wait. frames is how long the gaze is held, and the
    /// two frames after OnTriggerExit let the exit settle before the caller asserts. Because
    /// GameObject.Find is used, name may be a path and the target must be live; one call takes
    /// frames + 2 frames.
    /// </summary>
    static void Gaze(string name, int frames = 1)
    {
        GameObject target = GameObject.Find(name);
        target.GetComponent<CenterSelection>().milliseconds = 0;
        target.SendMessage("OnTriggerEnter");
        Frames(frames);
        target.SendMessage("OnTriggerExit");
        Frames(2);
    }

    /// <summary>
    /// The click is at x 45 and the given y; Job18 uses 495 for the next level and 555 for back.
    /// </summary>
    static void Click(float y)
    {
        Host.Click = new Vector2(45, y);
        Frames(1);
    }

    /// <summary>
    /// Shown reads Renderer.enabled, not whether the object is active, and throws if the path finds
    /// nothing or the object has no Renderer.
    /// </summary>
    static bool Shown(string path) => GameObject.Find(path).GetComponent<Renderer>().enabled;
    static string Text(string path) => GameObject.Find(path).GetComponent<TextMesh>().text;
    static ApplicationSettings.SettingsValues Settings => ApplicationSettings.Instance.Settings;
    /// <summary>
    /// Animator parameter hashes used to read the Walking and Idle bools.
    /// </summary>
    static readonly int walking = Animator.StringToHash("Walking"), idle = Animator.StringToHash("Idle");

    [Fact]
    public void Job01_MenuOpens_ShowsTrialEntriesUnlessThePackIsBought()
    {
        // Alien is set first to show that opening the menu puts the character back to Girl. Sea is
        // preset to 1 entry, while Volcano keeps its default, which shows as 3.
        ApplicationUtils.CharacterType = CharacterType.Alien;
        PlayerPrefs.SetInt("EnterTimesSea", 1);
        Load(1);
        Assert.Equal(CharacterType.Girl, ApplicationUtils.CharacterType);
        Assert.False(Shown("Button_BUY"));
        Assert.Equal("3 Times left", Text("EnterVolcano/EntriesLeft"));
        Assert.Equal("1 Times left", Text("EnterSea/EntriesLeft"));
        Assert.True(Shown("CalibrationPoint"));

        // With the pack bought, the entry labels are empty rather than showing a count.
        ApplicationGameData.IsPack01Purchased = true;
        Load(1);
        Assert.Equal("", Text("EnterVolcano/EntriesLeft"));
        Assert.Equal("", Text("EnterSea/EntriesLeft"));
    }

    [Fact]
    public void Job02_Calibrate_HidesTheCalibrationPointForGood()
    {
        // The second load checks that calibration holds across level loads within one run; only
        // NewRun clears ApplicationUtils.Calibrated.
        Load(1);
        Gaze("CalibrationPoint");
        Assert.True(ApplicationUtils.Calibrated);
        Assert.False(Shown("CalibrationPoint"));
        Load(1);
        Assert.False(Shown("CalibrationPoint"));
    }

    [Fact]
    public void Job03_GazeDwell_PulsesThenFiresOnce_AndExitRestores()
    {
        CenterSelection exit = Scenes.Button("Exit", FunctionType.ExitApplication);
        // A 300 ms dwell, waited out by the 350 ms sleep below.
        exit.milliseconds = 300;
        Frames(1);
        exit.SendMessage("OnTriggerEnter");
        Frames(2);
        // Two frames into the gaze the halo is on, the selection flag is set and the colour has
        // left gray, but the dwell has not fired yet.
        Assert.True(exit.GetComponent<Halo>().enabled && ApplicationUtils.ObjectSelected);
        Assert.True(exit.GetComponent<Renderer>().material.color != Color.gray);
        Assert.False(Host.QuitRequested);

        Thread.Sleep(350);
        Frames(1);
        Assert.True(Host.QuitRequested);
        // Clearing QuitRequested and stepping three more frames while still gazed checks that the
        // action fires only once per gaze.
        Host.QuitRequested = false;
        Frames(3);
        Assert.False(Host.QuitRequested);

        // The exit is checked with no frame stepped, so OnTriggerExit itself must undo the halo,
        // the flag and the colour.
        exit.SendMessage("OnTriggerExit");
        Assert.False(exit.GetComponent<Halo>().enabled || ApplicationUtils.ObjectSelected);
        Assert.True(exit.GetComponent<Renderer>().material.color == Color.gray);
    }

    [Fact]
    public void Job03_FeedbackKinds_AndHiddenObjectsIgnoreGaze()
    {
        CenterSelection scale = Scenes.Button("Scale", FunctionType.None);
        scale.CameraSelection = SelectionType.Scale;
        CenterSelection loading = Scenes.Button("Loading", FunctionType.None);
        loading.CameraSelection = SelectionType.Loading;
        loading._loading = Scenes.Make("Bar", null, false);
        CenterSelection advanced = Scenes.Button("Advanced", FunctionType.None, "", Scenes.Node("Panel"));
        advanced.CameraSelection = SelectionType.AdvancedSelection;
        foreach (string part in new[] { "Center", "Selection", "Loading" })
            Scenes.Make(part, advanced.gameObject);
        Transform bar = advanced.transform.Find("Loading");
        // The bar starts with zero depth, and the 250 ms sleep below must let it grow on the next
        // frame.
        bar.localScale = new Vector3(1, 1, 0);
        // The hidden selector has a zero dwell and quits when it fires, so a quit request or a lit
        // halo would show that gaze reached it.
        CenterSelection hidden = Scenes.Button("Hidden", FunctionType.ExitApplication, "", null, false);
        hidden.milliseconds = 0;
        Frames(1);

        foreach (CenterSelection selector in new[] { scale, loading, advanced, hidden })
            selector.SendMessage("OnTriggerEnter");
        Frames(1);
        // Scale feedback enlarges the button to 2.5 on gaze and puts it back to 1 on exit.
        Assert.Equal(2.5f, scale.transform.localScale.x);
        Assert.True(loading._loading.GetComponent<Renderer>().enabled);
        Assert.True(Shown("Advanced/Selection") && Shown("Advanced/Loading"));
        Assert.Equal(0, bar.localScale.z);
        Thread.Sleep(250);
        Frames(1);
        Assert.True(bar.localScale.z > 0);
        Assert.False(hidden.GetComponent<Halo>().enabled || Host.QuitRequested);

        foreach (CenterSelection selector in new[] { scale, loading, advanced })
            selector.SendMessage("OnTriggerExit");
        // As in the dwell test, no frame runs between the exits and these checks; the advanced
        // bar's depth is back to 0.
        Assert.Equal(1, scale.transform.localScale.x);
        Assert.False(loading._loading.GetComponent<Renderer>().enabled);
        Assert.False(Shown("Advanced/Selection") || Shown("Advanced/Loading"));
        Assert.Equal(0, bar.localScale.z);
    }

    [Fact]
    public void Job04_ChooseCharacter_GatedByThePack()
    {
        Load(1);
        // Without the pack, picking Alien leaves the character as Girl, hides the pack characters
        // and shows the buy button.
        Gaze("EnterAlien");
        Assert.Equal(CharacterType.Girl, ApplicationUtils.CharacterType);
        Assert.True(Shown("Button_BUY"));
        Assert.False(Shown("EnterAlien") || Shown("EnterSkeleton") || Shown("EnterGirlBikini"));

        // With the pack, picking Skeleton takes effect: the character and buy buttons hide and the
        // three level entries appear.
        ApplicationGameData.IsPack01Purchased = true;
        Load(1);
        Gaze("EnterSkeleton");
        Assert.Equal(CharacterType.Skeleton, ApplicationUtils.CharacterType);
        Assert.False(Shown("EnterGirl") || Shown("EnterSkeleton") || Shown("Button_BUY"));
        Assert.True(Shown("EnterBathroom") && Shown("EnterVolcano") && Shown("EnterSea"));
    }

    [Fact]
    public void Job05_VolcanoAndSea_UseTrialEntriesThatLastAcrossRuns()
    {
        // Sea starts with one trial entry and Volcano with its default of 3. Each pass picks Girl
        // and then enters a level, and the third pass tries Sea with no entries left.
        PlayerPrefs.SetInt("EnterTimesSea", 1);
        foreach (string entry in new[] { "EnterVolcano", "EnterSea", "EnterSea" })
        {
            Load(1);
            Gaze("EnterGirl");
            Gaze(entry);
        }
        // The last Sea attempt stays on the menu, level 1, and the Sea count ends at 0.
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, ApplicationGameData.EnteredTimesSea);

        // Restarting with the same PlayerPrefs file keeps the counts: Volcano went from 3 to 2
        // with its one entry.
        NewRun(Host.PlayerPrefsFile);
        Assert.Equal(2, ApplicationGameData.EnteredTimesVolcano);
        Load(1);
        Gaze("EnterGirl");
        // A trial entry opens Volcano as level 4 and spends one more, leaving 1.
        Gaze("EnterVolcano");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(1, ApplicationGameData.EnteredTimesVolcano);

        // With the pack bought, Sea opens as level 5 even though its count is 0.
        ApplicationGameData.IsPack01Purchased = true;
        Load(1);
        Gaze("EnterGirl");
        Gaze("EnterSea");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void Job06_LoadLevelByNumber_IgnoresANonNumber()
    {
        Scenes.Button("Bad", FunctionType.LoadLevel, "two");
        Scenes.Button("Go", FunctionType.LoadLevel, "2");
        Frames(1);
        // Bad is still found because a non-numeric level leaves the current scene loaded; Go then
        // loads level 2, where LevelScripts appears.
        Gaze("Bad");
        Assert.NotNull(GameObject.Find("Bad"));
        Gaze("Go");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("LevelScripts"));
    }

    [Fact]
    public void Job07_Settings_ToggleAndEyeDistanceAreSavedForTheNextRun()
    {
        Load(1);
        // Each toggle is checked both in the settings object and through the Renderer of its
        // Checked child; the leading slash matches root objects only.
        Gaze("Button_AutomaticCorrection");
        Assert.True(Settings.AutomaticCorrection);
        Assert.True(Shown("/Button_AutomaticCorrection/Checked"));
        Gaze("Button_Crosshair");
        Assert.True(Settings.ShowCross && Shown("/Button_Crosshair/Checked"));
        // One plus gaze shows 0.08, and holding minus for three frames brings it to 0.02.
        Gaze("EyeDistancePlus");
        Assert.Equal("Eye Distance 0.08", Text("/Button_EyeDistance/Name"));
        Gaze("EyeDistanceMinus", 3);
        Assert.Equal("Eye Distance 0.02", Text("/Button_EyeDistance/Name"));

        // After a restart with the same file, the toggles and 0.02 are read back, to four
        // decimals.
        NewRun(Host.PlayerPrefsFile);
        Assert.True(Settings.AutomaticCorrection && Settings.ShowCross);
        Assert.Equal(0.02f, Settings.EyeDistance, 4);
    }

    [Fact]
    public void Job07_EyeDistanceStaysInBounds_AndDefaultsReset()
    {
        Load(1);
        // Setting 0.6 directly puts the value at its top, so a plus gaze must leave it unchanged;
        // from 0.02, the held minus gaze stops at 0 rather than going negative.
        Settings.EyeDistance = 0.6f;
        Settings.EnableSmoothHeadtracking = true;
        Gaze("EyeDistancePlus");
        Assert.Equal(0.6f, Settings.EyeDistance);
        Settings.EyeDistance = 0.02f;
        Gaze("EyeDistanceMinus", 3);
        Assert.Equal(0f, Settings.EyeDistance, 4);

        // Reset turns smooth head tracking off and puts eye distance back inside 0.02 to 0.58,
        // which must still hold after the restart below.
        Gaze("ResetSettings");
        Assert.False(Settings.EnableSmoothHeadtracking);
        Assert.InRange(Settings.EyeDistance, 0.02f, 0.58f);
        NewRun(Host.PlayerPrefsFile);
        Assert.InRange(Settings.EyeDistance, 0.02f, 0.58f);
    }

    [Fact]
    public void Job08_WaypointInfo()
    {
        // The TextMesh sits at the root path /WaypointInfo/dynamic, where the text set by
        // ChangeWaypointInfo is read back.
        Scenes.Make("dynamic", Scenes.Node("WaypointInfo")).AddComponent<TextMesh>();
        // A Function button takes a method name where a LoadLevel button takes a level number.
        Scenes.Button("Info", FunctionType.Function, "ChangeWaypointInfo");
        Frames(1);
        Gaze("Info");
        Assert.Equal("selected waypoint!", Text("/WaypointInfo/dynamic"));
    }

    [Fact]
    public void Job09_RoomLevelStarts_WithTheCharacterAndItsMirrorCopy()
    {
        Load(2);
        GameObject player = GameObject.FindGameObjectWithTag("Player"), copy = ApplicationGameObjects.MirrorCharacter;
        Transform start = GameObject.Find("StartPoint").transform, camera = GameObject.Find("Dive_Camera").transform;
        Assert.Equal("Girl(Clone)", player.name);
        // Player and camera both start at StartPoint, the bikini parts of the Girl clone are
        // hidden, and the camera's Cube has a y scale of 2.
        Assert.True(player.transform.position == start.position && camera.position == start.position);
        Assert.False(Shown("Girl(Clone)/Body/BikiniTop") || Shown("Girl(Clone)/Body/BikiniBottom"));
        Assert.Equal(2f, GameObject.Find("/Dive_Camera/Cube").transform.localScale.y);
        // The mirror copy waits inactive at MirrorStartPoint with its Cameras child off, and casts
        // no shadow.
        Assert.False(copy.activeSelf || ApplicationUtils.FindChild(copy, "Cameras").activeSelf);
        Assert.True(copy.transform.position == GameObject.Find("MirrorStartPoint").transform.position);
        Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.Off, copy.GetComponentsInChildren<SkinnedMeshRenderer>()[0].shadowCastingMode);

        // With the camera turned by 10 and 30 degrees and the mirror shown, after one frame the
        // player's neck faces where the camera looks. The copy's neck faces that way with x and z
        // negated, which is what a half turn about the vertical axis gives.
        camera.rotation = Quaternion.Euler(10, 30, 0);
        GameObject.Find("MirrorWall").GetComponent<MirrorWall>().ShowMirror();
        Frames(1);
        Vector3 look = camera.forward;
        Assert.True(ApplicationUtils.FindChild(player, "Neck").transform.forward == look);
        Assert.True(ApplicationUtils.FindChild(copy, "Neck").transform.forward == new Vector3(-look.x, look.y, -look.z));
    }

    [Fact]
    public void Job10_WalkToWaypoint_AtTheSelectorsSpeed()
    {
        Load(2);
        LevelScript level = GameObject.Find("LevelScripts").GetComponent<LevelScript>();
        Animator model = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        Animator copy = ApplicationGameObjects.MirrorCharacter.GetComponent<Animator>();
        Transform mirrorPoint = GameObject.Find("WaypointMirror").transform, marker = GameObject.Find("Waypoint1").transform;
        Quaternion markerTurn = marker.rotation;

        // Gaze takes three frames, so after 57 more the walk is 60 frames (one second) in and
        // still going; the Waypoint1 marker has turned meanwhile.
        Gaze("WaypointMirror");
        Frames(57);
        Assert.True(level.IsWalking && model.GetBool(walking) && !model.GetBool(idle));
        Assert.False(Shown("WaypointMirror"));
        Assert.True(marker.rotation.y != markerTurn.y);
        // At 72 frames in all, the walk has ended and the player stands idle beyond z 1.9.
        Frames(12);
        Assert.False(level.IsWalking || model.GetBool(walking));
        Assert.True(model.GetBool(idle));
        Assert.True(model.transform.position.z > 1.9f);

        // Calling StartWalk directly does not set IsWalking straight away; one frame runs before
        // the gaze on Waypoint1.
        level.StartWalk(mirrorPoint, 3.5f);
        Assert.False(level.IsWalking);
        Frames(1);
        Gaze("Waypoint1");
        // The mirror copy's animator walks too. After 60 frames both walking flags are off, and
        // WaypointMirror, hidden while it was the goal, shows again.
        Assert.True(copy.GetBool(walking));
        Frames(60);
        Assert.False(level.IsWalking || copy.GetBool(walking));
        Assert.True(Shown("WaypointMirror"));
    }

    [Fact]
    public void Job11_WaypointActions_ShowMenuAndMirror()
    {
        Load(2);
        GameObject car = Scenes.Node("Car");
        CenterSelection point = Scenes.Button("CarPoint", FunctionType.GoToPoint, "", car);
        // The point runs ExecuteShowMenu both on arriving and on leaving, and the menu starts
        // inactive.
        point.EnterPointExecute = point.LeavePointExecute = "ExecuteShowMenu";
        GameObject menu = Scenes.Make("Menu", car, false), colour = Scenes.Make("CarMainColor", car);
        menu.SetActive(false);
        Frames(1);
        Gaze("CarPoint");
        Frames(60);
        Assert.True(menu.activeSelf && Shown("Car/Menu"));

        // Gazing at WaypointMirror hides the menu and deactivates CarMainColor at once. After the
        // walk the player faces the mirror on the flat, since y is zeroed before normalizing.
        Gaze("WaypointMirror");
        Assert.False(Shown("Car/Menu") || colour.activeSelf);
        Frames(60);
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        Vector3 toMirror = GameObject.FindGameObjectWithTag("Mirror").transform.position - player.position;
        toMirror.y = 0;
        toMirror.Normalize();
        Assert.True(player.forward == toMirror);
        MirrorWall wall = GameObject.Find("MirrorWall").GetComponent<MirrorWall>();
        Assert.True(wall.MirrorIsVisible);
        // Choosing another waypoint hides the mirror right away, with no frame stepped.
        Gaze("Waypoint1");
        Assert.False(wall.MirrorIsVisible);
    }

    [Fact]
    public void Job12_MirrorWall_RisesAndSnapsBack()
    {
        Load(2);
        MirrorWall wall = GameObject.Find("MirrorWall").GetComponent<MirrorWall>();
        // down is the wall's resting position, and the snap back is checked by exact equality with
        // it.
        Vector3 down = wall.transform.position;
        wall.ShowMirror();
        // ShowMirror activates the mirror character and the first mirror object at once, before
        // any frame.
        Assert.True(ApplicationGameObjects.MirrorCharacter.activeSelf && wall.MirrorObjects[0].activeSelf);
        // After one second the wall is still rising and at least 0.5 above rest; after ten more it
        // is idle within 0.05 of UpPosition.
        Frames(60);
        Assert.Equal(MirrorWall.MirrorWallState.ShowMirror, wall.State);
        Assert.InRange(wall.transform.position.y, down.y + 0.5f, wall.UpPosition);
        Frames(600);
        Assert.Equal(MirrorWall.MirrorWallState.Idle, wall.State);
        Assert.InRange(wall.transform.position.y, wall.UpPosition - 0.05f, wall.UpPosition);

        // One frame after HideMirror, the wall is exactly at rest and the mirror objects are
        // inactive.
        wall.HideMirror();
        Frames(1);
        Assert.True(wall.transform.position == down);
        Assert.False(ApplicationGameObjects.MirrorCharacter.activeSelf || wall.MirrorObjects[0].activeSelf);
    }

    [Fact]
    public void Job13_CarColours_SetBothLodMaterialsOfTheirPart()
    {
        GameObject car = Scenes.Node("Car");
        // Each row is the part node, the name prefix of its two LOD children, and the button whose
        // colour that part takes.
        string[][] parts = {
            new[] { "CarBody", "RVSport1Car", "SetColorCar" }, new[] { "Wing", "RVSport1Wing", "SetWingColorCar" },
            new[] { "FLWheel", "RVSport1WheelLeft", "SetWheelColorCar" }, new[] { "FRWheel", "RVSport1WheelRight", "SetWheelColorCar" },
            new[] { "RRWheel", "RVSport1WheelRight", "SetWheelColorCar" }, new[] { "RLWheel", "RVSport1WheelLeft", "SetWheelColorCar" } };
        foreach (string[] part in parts)
        {
            GameObject node = Scenes.Node(part[0], car);
            Scenes.Make(part[1] + "_LOD0(Clone)", node);
            Scenes.Make(part[1] + "_LOD1(Clone)", node);
        }
        string[] items = { "SetColorCar", "SetWheelColorCar", "SetWingColorCar" };
        // Button i gets colour (0.2 i, 0.5, 0.9): the wheels take SetWheelColorCar at index 1, so
        // (0.2, 0.5, 0.9), and the wing takes index 2, so (0.4, 0.5, 0.9).
        for (int i = 0; i < items.Length; i++)
            Scenes.Button(items[i], FunctionType.Function, items[i], car).GetComponent<Renderer>().material.color = new Color(0.2f * i, 0.5f, 0.9f);
        Frames(1);
        foreach (string item in items)
            Gaze(item);

        // Every Renderer under each part, both LODs, must carry its button's colour in _MainColor.
        foreach (string[] part in parts)
            foreach (Renderer lod in GameObject.Find(part[0]).GetComponentsInChildren<Renderer>())
                Assert.True(lod.material.GetColor("_MainColor") == new Color(0.2f * System.Array.IndexOf(items, part[2]), 0.5f, 0.9f));
    }

    [Fact]
    public void Job14_CameraBackgroundFromAColourPicker()
    {
        GameObject camera = Scenes.Node("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraBgColor>();
        ColorPicker picker = Scenes.Node("Picker").AddComponent<ColorPicker>();
        // OnSetColor sets the camera background, and OnGetColor hands that colour to the picker
        // passed as the value.
        camera.SendMessage("OnSetColor", Color.green);
        Assert.True(camera.GetComponent<Camera>().backgroundColor == Color.green);
        camera.SendMessage("OnGetColor", picker);
        Assert.True(picker.CurrentColor == Color.green);
    }

    [Theory]
    [InlineData(10, true)]
    [InlineData(11, false)]
    public void Job15_CardboardHeadLink_SearchesForThePlayerUpTo11Times(int failedSearches, bool linked)
    {
        Transform head = Scenes.Node("CardboardHead").transform;
        Scenes.Node("Link").AddComponent<CardboardLinkCharacter>().cadboardVR = head.gameObject;
        // With 10, nine frames pass before a Player exists; with 11, ten do. Two more frames then
        // decide whether the link found the player: the neck follows the head's 40 degree yaw only
        // in the first case.
        Frames(failedSearches - 1);
        GameObject player = Scenes.Node("Player");
        player.tag = "Player";
        Transform neck = Scenes.Node("Neck", player).transform;
        head.rotation = Quaternion.Euler(0, 40, 0);
        Frames(2);
        Assert.Equal(linked, neck.forward == head.forward);
    }

    [Fact]
    public void Job16_CharacterAnimation_PairsTheBoolsAndMovesTheIndependentHead()
    {
        GameObject body = Scenes.Node("Body");
        Animator animator = body.AddComponent<Animator>();
        CharacterControl control = body.AddComponent<CharacterControl>();
        control.mainEntity = body;
        // The head is a child of the body, while the independent head is a separate root that must
        // follow the head's world position once AttachedIndependentHead is set.
        control.head = Scenes.Node("Head", body);
        control.headIndependent = Scenes.Node("FreeHead");
        control.AttachedIndependentHead = true;
        Frames(1);
        // After the first frame the animator is idle, and Walk swaps the two bools at once.
        Assert.True(animator.GetBool(idle) && !animator.GetBool(walking));
        control.Walk();
        Assert.True(animator.GetBool(walking) && !animator.GetBool(idle));
        control.head.transform.position = new Vector3(1, 2, 3);
        Frames(1);
        Assert.True(control.headIndependent.transform.position == new Vector3(1, 2, 3));
    }

    [Fact]
    public void Job17_WaterFlow_OffsetsTheTextureByTime()
    {
        GameObject water = Scenes.Make("Water");
        water.AddComponent<FFWaterFlow>();
        // Thirty frames are half a second, by which time the texture offset has reached (0.05,
        // -0.05).
        Frames(30);
        Vector2 offset = water.GetComponent<Renderer>().material.mainTextureOffset;
        Assert.Equal(0.05f, offset.x, 4);
        Assert.Equal(-0.05f, offset.y, 4);
    }

    [Fact]
    public void Job18_SceneBrowser_ShowsTheLoadingLabelUntilTheLevelHasLoaded()
    {
        // Loading level 0, the browser, leads on to level 1 within the three frames of Load, with
        // no label drawn.
        Load(0);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Empty(Host.Labels);
        // The next click loads level 2 and draws the loading label in that same frame; one frame
        // later the label is gone and DemoGui exists.
        Click(495);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Contains("LOADING SCENE... STAND BY!", Host.Labels);
        Frames(1);
        Assert.Empty(Host.Labels);
        Assert.NotNull(GameObject.Find("DemoGui"));
    }

    [Fact]
    public void Job18_NextWrapsToOne_BackStaysAtOne()
    {
        Load(0);
        // Each click advances one level from 1, so the loop ends at levelCount - 1; the expected 5
        // means six levels. The next click wraps to 1, skipping the browser, and back at 1 stays
        // at 1.
        for (int level = 2; level < Application.levelCount; level++)
            Click(495);
        Assert.Equal(5, Application.loadedLevel);
        Click(495);
        Assert.Equal(1, Application.loadedLevel);
        Click(555);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Empty(Host.Labels);
    }

    [Fact]
    public void Job19_GafferRig_MovesTheTargetAndEasesAfterIt()
    {
        Gaffer rig = Scenes.Node("Rig").AddComponent<Gaffer>();
        rig.cameraTransform = Scenes.Node("Camera", rig.gameObject).transform;
        rig.gafferTarget = Scenes.Node("Target").transform;
        rig.cameraTarget = Scenes.Node("CameraTarget", rig.gafferTarget.gameObject).transform;
        // Both axes held at 1 for one second turn the target to 50 degrees of yaw. The rig eases
        // after it, reaching between 5 and 49 degrees and stopping short of the target's z.
        Host.Axes["Vertical"] = 1;
        Host.Axes["Horizontal"] = 1;
        Frames(60);
        Assert.Equal(50, rig.gafferTarget.eulerAngles.y, 1);
        Assert.InRange(rig.transform.eulerAngles.y, 5, 49);
        Assert.InRange(rig.transform.position.z, 0.1f, rig.gafferTarget.position.z - 0.1f);

        // Another second with LeftShift and Space held keeps the yaw at 50 and pitches the camera
        // target to 340 (-20), with the camera easing toward it. The target also lifts by 0.6, and
        // its x movement divided by cos 50 degrees comes to 4/3.
        Host.KeysHeld.Add(KeyCode.LeftShift);
        Host.KeysHeld.Add(KeyCode.Space);
        Vector3 before = rig.gafferTarget.position;
        Frames(60);
        Vector3 moved = rig.gafferTarget.position - before;
        Assert.Equal(50, rig.gafferTarget.eulerAngles.y, 1);
        Assert.Equal(340, rig.cameraTarget.eulerAngles.x, 1);
        Assert.InRange(rig.cameraTransform.eulerAngles.x, 340.1f, 359.9f);
        Assert.Equal(0.6f, moved.y, 3);
        Assert.Equal(4 / 3f, moved.x / System.MathF.Cos(50 * Mathf.Deg2Rad), 2);
    }

    [Fact]
    public void Job20_GafferDemo_TurnsThePivotBackAndDolliesTheCamera()
    {
        GafferDemo rig = Scenes.Node("Rig").AddComponent<GafferDemo>();
        rig.cameraTransform = Scenes.Node("Camera", rig.gameObject).transform;
        rig.gafferTarget = Scenes.Node("Pivot").transform;
        rig.cameraTarget = Scenes.Node("CameraTarget", rig.gafferTarget.gameObject).transform;
        // The same input turns this pivot the other way, to 310 (-50). It sets the camera target's
        // local z to 2 and leaves the rig and camera part way: yaw between 311 and 355, local z
        // between 0.1 and 1.9.
        Host.Axes["Vertical"] = 1;
        Host.Axes["Horizontal"] = 1;
        Frames(60);
        Assert.Equal(310, rig.gafferTarget.eulerAngles.y, 1);
        Assert.Equal(2, rig.cameraTarget.localPosition.z, 3);
        Assert.InRange(rig.transform.eulerAngles.y, 311, 355);
        Assert.InRange(rig.cameraTransform.localPosition.z, 0.1f, 1.9f);
    }

    [Fact]
    public void Job21_MouseOrbit_DragOrbitsAtDistanceWithPitchHeld()
    {
        MouseOrbit orbit = Scenes.Node("Orbit").AddComponent<MouseOrbit>();
        orbit.target = Scenes.Node("Target").transform;
        orbit.target.position = new Vector3(1, 0, 0);
        Frames(1);
        // Dragging with button 0 from (400, 300) with Mouse X 1 and Mouse Y 10 hides the cursor
        // and puts the orbit 10 units from the target at yaw 5 and pitch -20. Releasing the button
        // shows the cursor again.
        Host.MouseButtons.Add(0);
        Host.MousePosition = new Vector3(400, 300, 0);
        Host.Axes["Mouse X"] = 1;
        Host.Axes["Mouse Y"] = 10;
        Frames(1);
        Assert.False(Cursor.visible);
        Assert.True(orbit.transform.position == Quaternion.Euler(-20, 5, 0) * new Vector3(0, 0, -10) + orbit.target.position);
        Host.MouseButtons.Clear();
        Frames(1);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void Job21_ClampAngleAtBothLimits_AndTheCornerZoneIsIgnored()
    {
        // Out-of-range angles clamp to the nearer limit, and 380 comes back as 20, which lies
        // inside -20 to 80.
        Assert.Equal(-20, MouseOrbit.ClampAngle(-30, -20, 80));
        Assert.Equal(80, MouseOrbit.ClampAngle(100, -20, 80));
        Assert.Equal(20, MouseOrbit.ClampAngle(380, -20, 80));

        MouseOrbit orbit = Scenes.Node("Orbit").AddComponent<MouseOrbit>();
        orbit.target = Scenes.Node("Target").transform;
        Frames(1);
        Host.MouseButtons.Add(0);
        // A drag starting at (100, 500) falls in the ignored corner zone, so the orbit stays at
        // the origin.
        Host.MousePosition = new Vector3(100, 500, 0);
        Host.Axes["Mouse X"] = 1;
        Frames(1);
        Assert.True(orbit.transform.position == new Vector3(0, 0, 0));
    }
}
