using UnityEngine;

/// <summary>
/// Shows and hides a menu button.
/// </summary>
public class ButtonAnimation : MonoBehaviour {

    public void Show() {
        ApplicationUtils.ShowObject(this.gameObject, true);
    }

    public void Hide() {
        ApplicationUtils.ShowObject(this.gameObject, false);
    }
}
