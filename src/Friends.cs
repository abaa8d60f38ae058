using System.Collections.Generic;
using System.Linq;
using Services;

/// <summary>
/// The signed-in player's friends on the partner network, and gifts to them through the game's server.
/// </summary>
public static class Friends
{
    public static bool IsFriendsSupported()
    {
        return Auth.IsAuthorized();
    }

    public static List<FriendInfo> GetFriends()
    {
        if (!IsFriendsSupported()) return new List<FriendInfo>();
        return SignIn.friends.Select(f => new FriendInfo { uid = f.Key, name = f.Value }).ToList();
    }

    public static int GetFriendsCount()
    {
        return GetFriends().Count;
    }

    public static bool FriendExists(string uid)
    {
        return GetFriendInfo(uid) != null;
    }

    public static FriendInfo GetFriendInfo(string uid)
    {
        return GetFriends().Find(f => f.uid == uid);
    }

    /// <summary>
    /// The friends who sent the player keys.
    /// </summary>
    public static IEnumerable<FriendInfo> ListFriendsKeys()
    {
        return GetFriends().Where(f => GameServer.keySenders.Contains(f.uid));
    }

    /// <summary>
    /// Gifts of a type can go once Auth.GiftWaitSeconds have passed since the last ones.
    /// </summary>
    public static bool CanRequest(GiftType giftType)
    {
        return Auth.CanGiftsBeSentInGeneral()
            && Utils.GetUnixTime() - Prefs.GetInt(PrefsKind.LastGiftTime, giftType.ToString()) >= Auth.GiftWaitSeconds;
    }

    public static void SendGifts(List<FriendInfo> users, System.Action onSent, GiftType giftType = GiftType.LIFE)
    {
        foreach (FriendInfo user in users) GameServer.SendGift(Auth.GetClientUid(), user.uid, giftType.ToString());
        Prefs.SetInt(PrefsKind.LastGiftTime, (int)Utils.GetUnixTime(), giftType.ToString());
        if (onSent != null) onSent();
    }

    public static void RejectGiftRequest(List<FriendInfo> users, string itemId)
    {
        foreach (FriendInfo user in users) GameServer.Reject(user.uid, itemId);
    }
}
