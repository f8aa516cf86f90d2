using UnityEngine;

/// <summary>
/// What the player bought and how many trial entries of the Volcano and Sea levels are left.
/// </summary>
public static class ApplicationGameData {

    private const int TrialEntries = 3;

    /// <summary>
    /// The purchase of Pack01. The store that sells it is not part of this code, so nothing here
    /// sets it: it answers unpaid.
    /// </summary>
    public static bool IsPack01Purchased { get; set; }

    public static int EnteredTimesVolcano {
        get { return EntriesLeft(PlayerPrefsKeys.EnterTimesVolcano); }
    }

    public static int EnteredTimesSea {
        get { return EntriesLeft(PlayerPrefsKeys.EnterTimesSea); }
    }

    /// <summary>
    /// Uses one entry, down to none, and saves the count.
    /// </summary>
    public static void DecreaseEnterTimes(PlayerPrefsKeys key) {
        int left = EntriesLeft(key);
        if (left > 0) {
            PlayerPrefs.SetInt(key.ToString(), left - 1);
            PlayerPrefs.Save();
        }
    }

    private static int EntriesLeft(PlayerPrefsKeys key) {
        return PlayerPrefs.GetInt(key.ToString(), TrialEntries);
    }

    public static void DecreaseEnterTimesVolcano() {
        DecreaseEnterTimes(PlayerPrefsKeys.EnterTimesVolcano);
    }
}
