using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's popup prefabs. Each is instantiated once, hidden, the first time it is asked for.
/// </summary>
public class PrefabLibrary : MonoBehaviour
{
    public List<IngamePopup> popups = new List<IngamePopup>();

    static PrefabLibrary instance;
    readonly Dictionary<Type, IngamePopup> preloaded = new Dictionary<Type, IngamePopup>();

    void Awake()
    {
        instance = this;
    }

    public static IngamePopup FindPrefab(Type type)
    {
        return instance ? instance.popups.Find(p => p.GetType() == type) : null;
    }

    /// <summary>
    /// The popup of exactly that type; null when the library has none.
    /// </summary>
    public static IngamePopup GetPreloadedPopup(Type type)
    {
        IngamePopup prefab = FindPrefab(type);
        if (prefab == null) return null;
        IngamePopup popup;
        if (!instance.preloaded.TryGetValue(type, out popup) || !popup)
        {
            popup = Instantiate(prefab, instance.transform);
            NGUITools.SetActive(popup.gameObject, false);
            instance.preloaded[type] = popup;
        }
        return popup;
    }
}
