/*
 * On start, resets the character to Girl, hides the buy button and fills each entry button's
 * EntriesLeft label. It shows the calibration point only until calibration is done.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

    public GameObject button_Buy;
    public GameObject[] buttons_Purchases;
    public GameObject button_Enter_Volcano;
    public GameObject button_Enter_Sea;

    void Start() {
        ApplicationUtils.CharacterType = CharacterType.Girl;
        ApplicationUtils.EnableObject(button_Buy, false);

        // Once Pack01 is bought, the labels are emptied; otherwise they show the stored count,
        // e.g. 3 gives "3 Times left".
        if (ApplicationGameData.IsPack01Purchased)
        {
            button_Enter_Volcano.transform.FindChild("EntriesLeft").GetComponent<TextMesh>().text = string.Empty;
            button_Enter_Sea.transform.FindChild("EntriesLeft").GetComponent<TextMesh>().text = string.Empty;

        }
        else
        {
            button_Enter_Volcano.transform.FindChild("EntriesLeft").GetComponent<TextMesh>().text = ApplicationGameData.EnteredTimesVolcano.ToString() + " Times left";
            button_Enter_Sea.transform.FindChild("EntriesLeft").GetComponent<TextMesh>().text = ApplicationGameData.EnteredTimesSea.ToString() + " Times left"; 
        }

        ApplicationUtils.EnableObject(GameObject.Find("CalibrationPoint").gameObject, !ApplicationUtils.Calibrated);
    }
}
