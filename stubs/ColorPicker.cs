// Stand-in for the colour picker of an outside asset: only the member that CameraBgColor calls.
using UnityEngine;

public class ColorPicker : MonoBehaviour
{
    public Color CurrentColor;

    /// <summary>Takes the colour as the picker's current one.</summary>
    public void NotifyColor(Color color)
    {
        CurrentColor = color;
    }
}
