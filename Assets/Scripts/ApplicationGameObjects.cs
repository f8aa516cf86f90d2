using UnityEngine;

/// <summary>
/// Objects made in one script and used by another.
/// </summary>
public static class ApplicationGameObjects {

    // Made and hidden by LevelScriptRoom; MirrorWall shows and hides it with the mirror.
    public static GameObject MirrorCharacter;
}
