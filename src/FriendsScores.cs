using UnityEngine;

/// <summary>
/// The player's friends beside a finished level.
/// </summary>
public class FriendsScores : MonoBehaviour
{
    public FriendButton friendTemplate;
    public UIGrid grid;

    public void SetLevelConfig(LevelConfigAbstract level)
    {
        for (int i = grid.transform.childCount - 1; i >= 0; i--) Destroy(grid.transform.GetChild(i).gameObject);
        FriendButton.AddFriends(friendTemplate, grid, Friends.GetFriends());
    }
}
