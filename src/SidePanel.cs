/*
 * Shows or hides its own game object through NGUITools.
 */
using UnityEngine;

public class SidePanel : MonoBehaviour
{
    public void SetVisible(bool visible)
    {
        NGUITools.SetActive(gameObject, visible);
    }
}
