using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State shared by the scenes (chosen character, gaze, calibration) and lookups in object trees.
/// </summary>
public static class ApplicationUtils {

    public static CharacterType CharacterType = CharacterType.Girl;
    public static bool ObjectSelected = false;
    public static bool Calibrated = false;

    /// <summary>
    /// The first descendant of that name at any depth, or null.
    /// </summary>
    public static GameObject FindChild(GameObject parent, string name) {
        List<GameObject> found = FindChildren(parent, name);
        return found.Count > 0 ? found[0] : null;
    }

    public static List<GameObject> FindChildren(GameObject parent, string name) {
        List<GameObject> found = new List<GameObject>();
        foreach (Transform child in parent.transform) {
            if (child.name == name) {
                found.Add(child.gameObject);
            }
            found.AddRange(FindChildren(child.gameObject, name));
        }
        return found;
    }

    public static GameObject GetRoot(GameObject go) {
        return go.transform.root.gameObject;
    }

    /// <summary>
    /// Turns every renderer of the object and its children on or off; the object stays active,
    /// so it can still be found, while a hidden one ignores gaze.
    /// </summary>
    public static void ShowObject(GameObject go, bool show) {
        foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>()) {
            renderer.enabled = show;
        }
    }

    public static void EnableObject(GameObject go, bool enable) {
        ShowObject(go, enable);
    }
}
