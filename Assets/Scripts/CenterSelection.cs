/*
 * Turns a trigger dwell into an action. OnTriggerEnter starts a timer and shows feedback: a halo
 * plus scale-up, a loading object or an advanced progress bar. Update pulses the colour or grows
 * the bar each frame, and once the dwell passes milliseconds it calls CallFunction, which runs the
 * configured FunctionType. OnTriggerExit cancels the dwell and undoes the feedback. The static
 * ApplicationUtils.ObjectSelected flag is raised during a dwell and lowered on exit or after the
 * action; EnterPoint and LeavePoint separately run string commands for the menu and mirror.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CenterSelection : MonoBehaviour
{
    /// <summary>
    /// Dwell time before CallFunction fires; Update also uses it to set how fast the advanced bar
    /// grows.
    /// </summary>
    public int milliseconds = 1200;
    /// <summary>
    /// Colour the material pulses toward while selected, in the non-advanced modes.
    /// </summary>
    public Color color = Color.green;
    /// <summary>
    /// Pulse direction: 0 blends originalColor toward color, 1 blends back, and Update flips it at
    /// each end.
    /// </summary>
    private int currentPulsingColor = 0;
    /// <summary>
    /// Captured in Start and restored on exit. The car-colour functions also apply it, because the
    /// live material colour is mid-pulse when the action fires.
    /// </summary>
    private Color originalColor;
    private Color enabledColor;
    private Color disabledColor = Color.gray;
    /// <summary>
    /// MinValue means no dwell is running; OnTriggerEnter sets it to now and Update measures
    /// elapsed time from it.
    /// </summary>
    private DateTime enterTime = DateTime.MinValue;
    public string FunctionParameter = string.Empty;
    private int count;
    /// <summary>
    /// True only between a qualifying enter and either the exit or the action firing; Update does
    /// nothing while it is false.
    /// </summary>
    private bool selected = false;
    public FunctionType FunctionToCall = FunctionType.None;
    public SelectionType CameraSelection = SelectionType.None;
    /// <summary>
    /// Uniform local scale applied on enter in Scale mode; _originalScale restores it on exit.
    /// </summary>
    public float _scale = 2.5f;
    private Vector3 _originalScale;
    /// <summary>
    /// Optional object whose renderer is shown on enter in Loading mode; Start hides it.
    /// </summary>
    public GameObject _loading;
    /// <summary>
    /// Speed passed to LevelScript.StartWalk for GoToPoint.
    /// </summary>
    public float _walkSpeed = 3.5f;
    /// <summary>
    /// Matched exactly by EnterPoint and LeavePoint; any other value does nothing.
    /// </summary>
    public string EnterPointExecute = string.Empty;
    public string LeavePointExecute = string.Empty;
    private bool wingVisible = true;
    public bool IsDemoObject = false;

    private Vector3 parentPosition;
    /// <summary>
    /// Target scale for the advanced bar: Loading's x and y, with z at twice the Center width (see
    /// Start).
    /// </summary>
    private Vector3 endMarker;
    private Transform _loadingAdvanced;
    /// <summary>
    /// z scale of the Center child; the advanced bar stops growing once its z reaches this.
    /// </summary>
    private float _loadingWidth;

    private LevelScript levelScript;

    /// <summary>
    /// Looked up by name in Start because Unity has no public Halo type; stays null when the object
    /// has no halo.
    /// </summary>
    private Behaviour halo = null;

    /// <summary>
    /// Write-only switch; Unity's object bool check makes it do nothing when there is no halo.
    /// </summary>
    private bool HaloEnabled
    {
        set
        {
            if(halo)
                halo.enabled = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        halo = this.gameObject.GetComponent("Halo") as Behaviour;
        // The halo stays off until an enter.
        HaloEnabled = false;

        if (_loading != null)
        {
            _loading.GetComponent<Renderer>().enabled = false;
        }

        // Captured before any enter so that Scale mode can restore it on exit.
        _originalScale = gameObject.transform.localScale;

        // Advanced selections never pulse or restore their own colour, so no capture is needed.
        // Without a _Color property, originalColor keeps its default value.
        if (this.CameraSelection != SelectionType.AdvancedSelection)
        {
            if (this.GetComponent<Renderer>().material.HasProperty("_Color"))
            {
                this.originalColor = this.GetComponent<Renderer>().material.color;
            }
        }
        
        // count runs 0..100 and drives the pulse lerp factor 0.01 * count, so 50 starts the pulse
        // halfway between the two colours.
        this.count = 50;

        // levelScript is looked up only here, and only for GoToPoint; CallFunction's GoToPoint
        // branch uses it.
        if (this.FunctionToCall == FunctionType.GoToPoint)
        {
            GameObject levelScripts = GameObject.Find("LevelScripts");
            if (levelScripts != null)
            {
                levelScript = levelScripts.GetComponent<LevelScript>();
            }
        }

        // Advanced mode needs children named Center, Selection and Loading; both overlay renderers
        // start hidden.
        if (this.CameraSelection == SelectionType.AdvancedSelection)
        {
            _loadingWidth = transform.FindChild("Center").transform.localScale.z;

            Transform _selection = transform.FindChild("Selection");
            _selection.transform.GetComponent<Renderer>().enabled = false;

            _loadingAdvanced = transform.FindChild("Loading");
            _loadingAdvanced.transform.GetComponent<Renderer>().enabled = false;

            parentPosition = new Vector3(gameObject.transform.parent.transform.position.x, gameObject.transform.parent.transform.position.y, gameObject.transform.parent.transform.position.z);
            // Only z is doubled. Lerping toward 2W crosses the width W in finite time, whereas
            // lerping toward W itself would only approach it.
            endMarker = new Vector3(_loadingAdvanced.transform.localScale.x, _loadingAdvanced.transform.localScale.y, _loadingWidth * 2);
        }
    }

    void OnTriggerEnter()
    {
        // An object whose renderer is off ignores the trigger, so hidden items can't be selected.
        // OnTriggerExit has no such check, so it always cleans up.
        if(this.gameObject.GetComponent<Renderer>().enabled)
        {
            HaloEnabled = true;
            ApplicationUtils.ObjectSelected = true;

            // Resetting count and enterTime makes each new entry start a fresh dwell, with the
            // pulse halfway.
            this.count = 50;
            this.enterTime = DateTime.Now;
            this.selected = true;

            if (this.CameraSelection == SelectionType.Scale)
            {
                gameObject.transform.localScale = new Vector3(_scale, _scale, _scale);
            }
            else if (this.CameraSelection == SelectionType.Loading)
            {
                if (_loading != null)
                {
                    _loading.GetComponent<Renderer>().enabled = true;
                }
            }
            else if (this.CameraSelection == SelectionType.AdvancedSelection)
            {
                Transform _selection = transform.FindChild("Selection");
                _selection.transform.GetComponent<Renderer>().enabled = true;

                _loadingAdvanced.transform.GetComponent<Renderer>().enabled = true;
            }
        }
    }

    void OnTriggerExit()
    {
        // Runs on every exit and lowers the shared flag even if this object never started a dwell.
        HaloEnabled = false;
        this.count = 50;
        this.enterTime = DateTime.MinValue;
        this.selected = false;
        ApplicationUtils.ObjectSelected = false;

        if (this.CameraSelection == SelectionType.Scale)
        {
            gameObject.transform.localScale = _originalScale;
        }
        else if (this.CameraSelection == SelectionType.Loading)
        {
            if (_loading != null)
            {
                _loading.GetComponent<Renderer>().enabled = false;
            }
        }
        else if (this.CameraSelection == SelectionType.AdvancedSelection)
        {
            Transform _selection = transform.FindChild("Selection");
            _selection.transform.GetComponent<Renderer>().enabled = false;

            // This local shadows the _loading field. Setting z to 0 makes the next dwell start
            // with an empty bar.
            Transform _loading = transform.FindChild("Loading");
            _loading.localScale = new Vector3(_loading.localScale.x, _loading.localScale.y, 0);

            _loadingAdvanced.transform.GetComponent<Renderer>().enabled = false;
        }

        // Undoes the pulse for every mode except advanced.
        if (this.CameraSelection != SelectionType.AdvancedSelection)
        {
            this.GetComponent<Renderer>().material.color = originalColor;
        }
    }

    void Update()
    {
        if (this.selected)
        {
            // Re-raised every frame. If another object's exit clears the shared flag, this
            // object's next Update restores it while the dwell continues.
            ApplicationUtils.ObjectSelected = true;
            TimeSpan elapsed = DateTime.Now - this.enterTime;

            // With milliseconds 1200, this fires on the first frame past 1.2 s. enterTime is reset
            // and selected cleared before CallFunction, so an action that sets selected back to
            // true repeats every 1.2 s while the trigger stays.
            if (elapsed.TotalMilliseconds > this.milliseconds)
            {
                this.enterTime = DateTime.Now;
                this.selected = false;
                CallFunction();
                ApplicationUtils.ObjectSelected = false;
            }
            else
            {
                if (this.CameraSelection == SelectionType.AdvancedSelection)
                {
                    // The bar waits 200 ms. At 60 fps with 1200 ms the lerp factor is about
                    // 0.0139, so z grows from 0 toward 2W and passes W after about 50 frames (0.83
                    // s). The bar fills near 1.03 s, before the action at 1.2 s. The check comes
                    // before the lerp, so the last step can go slightly past W.
                    if (elapsed.TotalMilliseconds > 200)
                    {
                        if (_loadingAdvanced.transform.localScale.z < _loadingWidth)
                        {
                            _loadingAdvanced.transform.localScale = Vector3.Lerp(_loadingAdvanced.transform.localScale, endMarker, Time.deltaTime / (milliseconds / 1000f));
                        }
                    }
                }
                else if (this.currentPulsingColor == 0)
                {
                    this.GetComponent<Renderer>().material.color = Color.Lerp(originalColor, color, 0.01f * count);
                    // The colour reaches the target when the lerp factor hits 1 (count 100), which
                    // flips the direction.
                    if(this.GetComponent<Renderer>().material.color == color)
                    {
                        this.currentPulsingColor = 1;
                    }
                }
                else if (this.currentPulsingColor == 1)
                {
                    // count has just wrapped to 0, so the factor again runs from 0 to 1, now from
                    // color back to originalColor. Each half-swing takes 101 frames.
                    this.GetComponent<Renderer>().material.color = Color.Lerp(color, originalColor, 0.01f * count);
                    if (this.GetComponent<Renderer>().material.color == originalColor)
                    {
                        this.currentPulsingColor = 0;
                    }
                }
            }
            // count wraps 100 -> 0, giving a factor cycle of 0.00..1.00 that repeats every 101
            // frames.
            count++;
            if (count > 100)
            {
                count = 0;
            }
        }
    }

    /// <summary>
    /// Runs the EnterPointExecute command. Showing the menu leaves its CarMainColor items as they
    /// are; LeavePoint hides them with ShowMenuColors(false).
    /// </summary>
    public void EnterPoint()
    {
        UnityEngine.Debug.Log("Enter point:" + EnterPointExecute);

        if (this.EnterPointExecute == "ExecuteShowMenu")
        {
            GameObject menu = ApplicationUtils.FindChild(ApplicationUtils.GetRoot(this.gameObject), "Menu");
            menu.gameObject.SetActive(true);
            ApplicationUtils.ShowObject(menu, true);
        }
        else if(this.EnterPointExecute == "PlayerOnTheMirror")
        {
            GameObject mirror = GameObject.FindGameObjectWithTag("Mirror");
            if(mirror != null)
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                if (player != null)
                {
                    Vector3 _direction = (mirror.transform.position - player.transform.position);     //Find the vector to the target
                    // Zeroing y keeps the rotation to yaw only, so the player turns to face the
                    // mirror but stays upright.
                    _direction.y = 0.0f;
                    Quaternion _lookRotation = Quaternion.LookRotation(_direction);

                    player.transform.rotation = _lookRotation;
                }

                // The screen is shown only when a Mirror-tagged object exists; the player turn is
                // skipped if there is no Player, but the screen is still shown.
                GameObject screen = GameObject.FindGameObjectWithTag("MirrorWall");
                if (screen != null)
                {
                    screen.GetComponent<MirrorWall>().ShowMirror();
                }
            }
        }
    }

    /// <summary>
    /// Reverses the enter commands: hides the menu together with its colour items, or hides the
    /// mirror screen.
    /// </summary>
    internal void LeavePoint()
    {
        if (this.LeavePointExecute == "ExecuteShowMenu")
        {
            GameObject menu = ApplicationUtils.FindChild(ApplicationUtils.GetRoot(this.gameObject), "Menu");
            ApplicationUtils.ShowObject(menu, false);
            this.ShowMenuColors(false);
        }
        else if (this.LeavePointExecute == "HideMirror")
        {
            GameObject screen = GameObject.FindGameObjectWithTag("MirrorWall");
            if (screen != null)
            {
                screen.GetComponent<MirrorWall>().HideMirror();
            }
        }
    }

    private void ShowMenuColors(bool show)
    {
        // Searches from this object's root; each match is both activated and shown through
        // ShowObject.
        var items = ApplicationUtils.FindChildren(ApplicationUtils.GetRoot(this.gameObject), "CarMainColor");
        Debug.Log("Items:" + items.Count);
        foreach (GameObject item in items)
        {
            item.gameObject.SetActive(show);
            ApplicationUtils.ShowObject(item, show);        
        }
    }

    /// <summary>
    /// Switches from choosing a character to choosing a scene: it disables the buy button, hides
    /// the character entries and shows the scene entries. EnterGirl, EnterBathroom, EnterVolcano
    /// and EnterSea are used without null checks and must exist; the other three are checked and
    /// may be absent.
    /// </summary>
    private void HideCharacterSelection()
    {
        GameObject _button = GameObject.Find("Button_BUY");
        ApplicationUtils.EnableObject(_button, false);

        _button = GameObject.Find("EnterGirl");
        _button.GetComponent<ButtonAnimation>().Hide();

        _button = GameObject.Find("EnterSkeleton");
        if (_button != null)
        {
            _button.GetComponent<ButtonAnimation>().Hide();
        }

        _button = GameObject.Find("EnterAlien");
        if (_button != null)
        {
            _button.GetComponent<ButtonAnimation>().Hide();
        }

        _button = GameObject.Find("EnterGirlBikini");
        if (_button != null)
        {
            _button.GetComponent<ButtonAnimation>().Hide();
        }

        _button = GameObject.Find("EnterBathroom");
        _button.GetComponent<ButtonAnimation>().Show();

        _button = GameObject.Find("EnterVolcano");
        _button.GetComponent<ButtonAnimation>().Show();

        _button = GameObject.Find("EnterSea");
        _button.GetComponent<ButtonAnimation>().Show();
    }

    private void CallFunction()
    {
        // The halo is turned off before any branch, including those that load another level or
        // quit.
        HaloEnabled = false;

        

        if (this.FunctionToCall == FunctionType.GoToPoint)
        {
            UnityEngine.Debug.Log("to position x:" + this.gameObject.transform.position.x + " y:" + this.gameObject.transform.position.y + " z:" + this.gameObject.transform.position.z);
            this.levelScript.StartWalk(this.gameObject.transform, _walkSpeed);
        }
        else if (this.FunctionToCall == FunctionType.Calibrate)
        {
            GameObject.Find("GlobalScripts").GetComponent<ApplicationGlobalScript>().SetCalibration(true);
        }
        else if (this.FunctionToCall == FunctionType.ExitApplication)
        {
            Application.Quit();
        }
        else if (this.FunctionToCall == FunctionType.LoadLevel)
        {
            // FunctionParameter is read as a build index; a non-numeric value loads nothing.
            int level = 0;
            if (Int32.TryParse(this.FunctionParameter, out level))
            {
                Application.LoadLevel(level);
                System.GC.Collect();
            }
        }
        else if (this.FunctionToCall == FunctionType.Function)
        {
            if (this.FunctionParameter == "ChangeWaypointInfo")
            {
                GameObject text = GameObject.Find("/WaypointInfo/dynamic");
                if (text != null && text.GetComponent<TextMesh>() != null)
                {
                    text.GetComponent<TextMesh>().text = "selected waypoint!";
                }
            }
            else if (this.FunctionParameter == "AutomaticCorrectionToggle")
            {
                // Toggle pattern, shared by SmoothToggle and CrosshairToggle: flip the setting,
                // show its Checked marker to match, then save.
                ApplicationSettings.Instance.Settings.AutomaticCorrection = !ApplicationSettings.Instance.Settings.AutomaticCorrection;
                GameObject _selected = GameObject.Find("/Button_AutomaticCorrection/Checked");
                _selected.transform.GetComponent<Renderer>().enabled = ApplicationSettings.Instance.Settings.AutomaticCorrection;
                ApplicationSettings.Instance.SaveSettings();
            }
            else if (this.FunctionParameter == "EyeDistancePlus")
            {
                GameObject text = GameObject.Find("/Button_EyeDistance/Name");
                
                if (text != null && text.GetComponent<TextMesh>() != null && ApplicationSettings.Instance.Settings.EyeDistance < 0.6f)
                {
                    // Steps in hundredths. Rounding EyeDistance*100 first removes float drift:
                    // 0.3199999 becomes 32, then 34, giving 0.34. The < 0.6 guard still allows a
                    // step from 0.58 to 0.60, then stops. Setting selected to true rearms the
                    // dwell so the step repeats.
                    ApplicationSettings.Instance.Settings.EyeDistance = (Mathf.Round(ApplicationSettings.Instance.Settings.EyeDistance * 100) + 2) / 100;
                    text.GetComponent<TextMesh>().text = "Eye Distance " + ApplicationSettings.Instance.Settings.EyeDistance.ToString();
                    ApplicationSettings.Instance.SaveSettings();
                    this.selected = true;
                }
            }
            else if (this.FunctionParameter == "EyeDistanceMinus")
            {
                GameObject text = GameObject.Find("/Button_EyeDistance/Name");

                if (text != null && text.GetComponent<TextMesh>() != null && ApplicationSettings.Instance.Settings.EyeDistance > 0.01f)
                {
                    // The > 0.01 guard lets 0.02 step to 0.00; starting from 0.03, the value stops
                    // at 0.01 because 0.01 is not above 0.01.
                    ApplicationSettings.Instance.Settings.EyeDistance = (Mathf.Round(ApplicationSettings.Instance.Settings.EyeDistance * 100) - 2) / 100;
                    text.GetComponent<TextMesh>().text = "Eye Distance " + ApplicationSettings.Instance.Settings.EyeDistance.ToString();
                    ApplicationSettings.Instance.SaveSettings();
                    this.selected = true;
                }
            }
            else if (this.FunctionParameter == "SetColorCar")
            {
                // Applies the button's captured colour, not its current pulsed colour.
                SetColorCar(originalColor);
            }
            else if (this.FunctionParameter == "SetWheelColorCar")
            {
                SetWheelColorCar(originalColor);
            }
            else if (this.FunctionParameter == "SetWingColorCar")
            {
                SetWingColorCar(originalColor);
            }
            else if (this.FunctionParameter == "ResetSettingsDefaults")
            {
                ApplicationSettings.Instance.LoadDefaults();
            }
            else if (this.FunctionParameter == "SmoothToggle")
            {
                ApplicationSettings.Instance.Settings.EnableSmoothHeadtracking = !ApplicationSettings.Instance.Settings.EnableSmoothHeadtracking;

                GameObject _selected = GameObject.Find("/Button_SmoothMoves/Checked");
                _selected.transform.GetComponent<Renderer>().enabled = ApplicationSettings.Instance.Settings.EnableSmoothHeadtracking;
                ApplicationSettings.Instance.SaveSettings();
            }
            else if (this.FunctionParameter == "CrosshairToggle")
            {
                ApplicationSettings.Instance.Settings.ShowCross = !ApplicationSettings.Instance.Settings.ShowCross;

                GameObject _selected = GameObject.Find("/Button_Crosshair/Checked");
                _selected.transform.GetComponent<Renderer>().enabled = ApplicationSettings.Instance.Settings.ShowCross;
                ApplicationSettings.Instance.SaveSettings();
            }
            else if (this.FunctionParameter == "LoadGirl" || this.FunctionParameter == "LoadAlien" || this.FunctionParameter == "LoadSkeleton" || this.FunctionParameter == "LoadGirlBikini")
            {
                // LoadGirl is always allowed. The other characters need IsPack01Purchased; without
                // it the buy button is enabled, the locked entries are hidden and CharacterType
                // stays unchanged.
                if (this.FunctionParameter == "LoadGirl")
                {
                    ApplicationUtils.CharacterType = CharacterType.Girl;
                    HideCharacterSelection();
                }
                else
                {
                    if (!ApplicationGameData.IsPack01Purchased)
                    {
                        GameObject _buttonBuy = GameObject.Find("Button_BUY");
                        ApplicationUtils.EnableObject(_buttonBuy, true);

                        _buttonBuy = GameObject.Find("EnterSkeleton");
                        ApplicationUtils.ShowObject(_buttonBuy, false);

                        _buttonBuy = GameObject.Find("EnterAlien");
                        ApplicationUtils.ShowObject(_buttonBuy, false);

                        _buttonBuy = GameObject.Find("EnterGirlBikini");
                        ApplicationUtils.ShowObject(_buttonBuy, false);
                    }
                    else
                    {

                        if (this.FunctionParameter == "LoadAlien")
                        {
                            ApplicationUtils.CharacterType = CharacterType.Alien;
                        }
                        else if (this.FunctionParameter == "LoadSkeleton")
                        {
                            ApplicationUtils.CharacterType = CharacterType.Skeleton;
                        }
                        else if (this.FunctionParameter == "LoadGirlBikini")
                        {
                            ApplicationUtils.CharacterType = CharacterType.BikiniGirl;
                        }

                        HideCharacterSelection();
                    }
                }
            }
            else if (this.FunctionParameter == "EnterVolcano")
            {
                // Loads build index 4 when the pack is purchased or EnteredTimesVolcano is above
                // zero; otherwise nothing happens.
                if(ApplicationGameData.IsPack01Purchased)
                {
                    Application.LoadLevel(4);
                }
                else
                {
                    if(ApplicationGameData.EnteredTimesVolcano > 0)
                    {
                        Application.LoadLevel(4);
                    }
                }
            }
            else if (this.FunctionParameter == "EnterSea")
            {
                // Same gate as EnterVolcano, using EnteredTimesSea and build index 5.
                if (ApplicationGameData.IsPack01Purchased)
                {
                    Application.LoadLevel(5);
                }
                else
                {
                    if (ApplicationGameData.EnteredTimesSea > 0)
                    {
                        Application.LoadLevel(5);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Recolours all four wheels under this object's root. Left wheels use the Left models and
    /// right wheels the Right models, and both LOD0 and LOD1 are set so the colour holds when the
    /// LOD changes. The colour is passed component by component into _MainColor.
    /// </summary>
    private void SetWheelColorCar(UnityEngine.Color color)
    {
        Vector4 _colorVector = new Vector4(color.r, color.g, color.b, color.a);

        GameObject wheel = ApplicationUtils.FindChild(ApplicationUtils.GetRoot(this.gameObject), "FLWheel");
        GameObject lod0 = ApplicationUtils.FindChild(wheel, "RVSport1WheelLeft_LOD0(Clone)");
        GameObject lod1 = ApplicationUtils.FindChild(wheel, "RVSport1WheelLeft_LOD1(Clone)");
        lod0.GetComponent<Renderer>().material.SetVector("_MainColor", _colorVector);
        lod1.GetComponent<Renderer>().material.SetColor("_MainColor", _colorVector);

        wheel = ApplicationUtils.FindChild(ApplicationUtils.GetRoot(this.gameObject), "FRWheel");
        lod0 = ApplicationUtils.FindChild(wheel, "RVSport1WheelRight_LOD0(Clone)");
        lod1 = ApplicationUtils.FindChild(wheel, "RVSport1WheelRight_LOD1(Clone)");
        lod0.GetComponent<Renderer>().material.SetVector("_MainColor", _colorVector);
        lod1.GetComponent<Renderer>().material.SetColor("_MainColor", _colorVector);

        wheel = ApplicationUtils.FindChild(ApplicationUtils.GetRoot(this.gameObject), "RRWheel");
        lod0 = ApplicationUtils.FindChild(wheel, "RVSport1WheelRight_LOD0(Clone)");
        lod1 = ApplicationUtils.FindChild(wheel, "RVSport1WheelRight_LOD1(Clone)");
        lod0.GetComponent<Renderer>().material.SetVector("_MainColor", _colorVector);
        lod1.GetComponent<Renderer>().material.SetColor("_MainColor", _colorVector);

        wheel = ApplicationUtils.FindChild(ApplicationUtils.GetRoot(this.gameObject), "RLWheel");
        lod0 = ApplicationUtils.FindChild(wheel, "RVSport1WheelLeft_LOD0(Clone)");
        lod1 = ApplicationUtils.FindChild(wheel, "RVSport1WheelLeft_LOD1(Clone)");
        lod0.GetComponent<Renderer>().material.SetVector("_MainColor", _colorVector);
        lod1.GetComponent<Renderer>().material.SetColor("_MainColor", _colorVector);
    }

    /// <summary>
    /// Same LOD0 and LOD1 pattern as the wheels, for the single Wing part.
    /// </summary>
    private void SetWingColorCar(UnityEngine.Color color)
    {
        Vector4 _colorVector = new Vector4(color.r, color.g, color.b, color.a);

        GameObject _wing = ApplicationUtils.FindChild(ApplicationUtils.GetRoot(this.gameObject), "Wing");
        GameObject lod0 = ApplicationUtils.FindChild(_wing, "RVSport1Wing_LOD0(Clone)");
        GameObject lod1 = ApplicationUtils.FindChild(_wing, "RVSport1Wing_LOD1(Clone)");
        lod0.GetComponent<Renderer>().material.SetVector("_MainColor", _colorVector);
        lod1.GetComponent<Renderer>().material.SetColor("_MainColor", _colorVector);
    }

    /// <summary>
    /// Same LOD0 and LOD1 pattern, for the CarBody part.
    /// </summary>
    private void SetColorCar(UnityEngine.Color color)
    {
        Vector4 _colorVector = new Vector4(color.r, color.g, color.b, color.a);

        GameObject _carBody = ApplicationUtils.FindChild(ApplicationUtils.GetRoot(this.gameObject), "CarBody");
        GameObject lod0 = ApplicationUtils.FindChild(_carBody, "RVSport1Car_LOD0(Clone)");
        GameObject lod1 = ApplicationUtils.FindChild(_carBody, "RVSport1Car_LOD1(Clone)");
        lod0.GetComponent<Renderer>().material.SetVector("_MainColor", _colorVector);
        lod1.GetComponent<Renderer>().material.SetColor("_MainColor", _colorVector);
    }
}
