/*
 * Shows one button per friend of the signed-in player in a grid. Each SetLevelConfig call destroys
 * the earlier buttons, then clones the template again for the current friend list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's friends beside a finished level.
/// </summary>
public class FriendsScores : MonoBehaviour
{
    public FriendButton friendTemplate;
    public UIGrid grid;

    private List<FriendButton> friendButtons = new List<FriendButton>();

    public void SetLevelConfig(LevelConfigAbstract level)
    {
        foreach (FriendButton button in friendButtons) Destroy(button.gameObject);
        friendButtons = FriendButton.AddFriends(friendTemplate, grid, Friends.GetFriends());
    }
}
