/*
 * Keeps the four viewer settings in one shared object that is created and filled from PlayerPrefs
 * the first time Instance is read. A key that has never been saved falls back to the field default
 * in SettingsValues. Edits to Settings stay in memory until SaveSettings writes all four keys and
 * flushes them. LoadDefaults swaps in a fresh SettingsValues and saves it at once.
 */
using UnityEngine;

/// <summary>
/// The viewer's settings, kept with PlayerPrefs and loaded when Instance is first used.
/// </summary>
public class ApplicationSettings {

    public class SettingsValues {
        public bool ShowCross = false;
        public bool AutomaticCorrection = false;
        public bool EnableSmoothHeadtracking = false;
        // Inside the 0.01..0.6 range that the Eye Distance buttons step within.
        public float EyeDistance = 0.06f;
    }

    private static ApplicationSettings instance;
    /// <summary>
    /// Callers change these values directly. LoadDefaults replaces the object, so a reference to it
    /// taken earlier keeps the old values.
    /// </summary>
    public SettingsValues Settings = new SettingsValues();

    public static ApplicationSettings Instance {
        get {
            if (instance == null) {
                instance = new ApplicationSettings();
                instance.LoadSettings();
            }
            return instance;
        }
    }

    private void LoadSettings() {
        // The flags are stored as 1 or 0; a missing key or any stored value other than 1 reads as
        // false.
        Settings.ShowCross = PlayerPrefs.GetInt("ShowCross", 0) == 1;
        Settings.AutomaticCorrection = PlayerPrefs.GetInt("AutomaticCorrection", 0) == 1;
        Settings.EnableSmoothHeadtracking = PlayerPrefs.GetInt("EnableSmoothHeadtracking", 0) == 1;
        // The field's current value is passed as the fallback, so with no saved key the distance
        // stays 0.06.
        Settings.EyeDistance = PlayerPrefs.GetFloat("EyeDistance", Settings.EyeDistance);
    }

    public void SaveSettings() {
        PlayerPrefs.SetInt("ShowCross", Settings.ShowCross ? 1 : 0);
        PlayerPrefs.SetInt("AutomaticCorrection", Settings.AutomaticCorrection ? 1 : 0);
        PlayerPrefs.SetInt("EnableSmoothHeadtracking", Settings.EnableSmoothHeadtracking ? 1 : 0);
        PlayerPrefs.SetFloat("EyeDistance", Settings.EyeDistance);
        PlayerPrefs.Save();
    }

    public void LoadDefaults() {
        Settings = new SettingsValues();
        SaveSettings();
    }
}
