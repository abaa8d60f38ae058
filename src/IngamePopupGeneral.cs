using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the in-game popups; keeps the popups being shown.
/// </summary>
public class IngamePopupGeneral : MonoBehaviour
{
    public static readonly List<IngamePopupGeneral> popups = new List<IngamePopupGeneral>();

    public static bool PopupsShown()
    {
        return popups.Count > 0;
    }
}
