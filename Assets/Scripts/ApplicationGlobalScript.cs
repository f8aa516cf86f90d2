using UnityEngine;

/// <summary>
/// Lives on the object "GlobalScripts"; records the calibration and shows "CalibrationPoint" until it is done.
/// </summary>
public class ApplicationGlobalScript : MonoBehaviour {

    public void SetCalibration(bool calibrated) {
        ApplicationUtils.Calibrated = calibrated;
        ApplicationUtils.EnableObject(GameObject.Find("CalibrationPoint"), !calibrated);
    }
}
