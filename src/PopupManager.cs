using System;

public static class PopupManager
{
    /// <summary>
    /// True when the library holds the popup and its prefab's version reaches the popup's minimum.
    /// </summary>
    public static bool PopupExists(Type type)
    {
        IngamePopup prefab = PrefabLibrary.FindPrefab(type);
        return prefab != null && prefab.GetVersion() >= prefab.GetMinVersion();
    }

    public static void OpenShop(ShopFocusType focus)
    {
        ShopPopup.ShowPopup(focus);
    }
}
