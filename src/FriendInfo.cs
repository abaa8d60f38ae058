using UnityEngine;

public class FriendInfo
{
    public string uid;
    public string name;

    public string GetFullName()
    {
        return name;
    }

    /// <summary>
    /// Shows the friend's picture, the monster's placeholder, and hides the loading sign.
    /// </summary>
    public void GetPhoto(GameObject loading, GameObject photo, MonsterKind monsterKind)
    {
        photo.GetComponent<UIWidget>().mainTexture = VersusImages.GetTexture(monsterKind, VersusImageKind.Small);
        NGUITools.SetActive(loading, false);
    }

    /// <summary>
    /// The sender of the game's own messages, named by the message when it has a name.
    /// </summary>
    public static FriendInfo GetAdministratorUser(string uid, string name)
    {
        return new FriendInfo { uid = uid, name = string.IsNullOrEmpty(name) ? Localization.Get("Administrator") : name };
    }

    public static FriendInfo GetUnknownUser(string uid)
    {
        return new FriendInfo { uid = uid, name = Localization.Get("UnknownUser") };
    }
}
