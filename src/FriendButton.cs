using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A friend's name and photo.
/// </summary>
public class FriendButton : MonoBehaviour
{
    public UILabel nameLabel;
    public UITexture photo;
    public UISprite loading;

    internal FriendInfo friendInfo;

    void Start()
    {
        ManualStart();
    }

    public void SetFriendInfo(FriendInfo newFriendInfo)
    {
        friendInfo = newFriendInfo;
    }

    /// <summary>
    /// Shows the friend set last.
    /// </summary>
    public void ManualStart()
    {
        if (friendInfo == null) return;
        nameLabel.text = friendInfo.GetFullName();
        friendInfo.GetPhoto(loading.gameObject, photo.gameObject, MonsterKind.None);
    }

    /// <summary>
    /// One copy of the hidden template in the grid for each friend.
    /// </summary>
    public static List<FriendButton> AddFriends(FriendButton template, UIGrid grid, IEnumerable<FriendInfo> friends)
    {
        List<FriendButton> buttons = new List<FriendButton>();
        NGUITools.SetActive(template.gameObject, false);
        foreach (FriendInfo friend in friends)
        {
            FriendButton button = NGUITools.AddChild(grid.gameObject, template.gameObject).GetComponent<FriendButton>();
            NGUITools.SetActive(button.gameObject, true);
            button.SetFriendInfo(friend);
            buttons.Add(button);
        }
        grid.ForceReposition();
        return buttons;
    }
}
