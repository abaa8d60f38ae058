using UnityEngine;

public static class AutoFocusButton
{
    /// <summary>
    /// Gives the button the focus, for keys and pads.
    /// </summary>
    public static void Set(GameObject button)
    {
        UICamera.selectedObject = button;
    }
}
