using System.Collections.Generic;

/// <summary>
/// Lists the player's friends; Send sends each of them a gift or request of giftType.
/// </summary>
public class MassPopupGeneral : IngamePopup
{
    public GiftType giftType;
    public FriendButton friendTemplate;
    public UIGrid grid;
    public UIButton SendButton;

    private List<FriendButton> friendButtons = new List<FriendButton>();

    protected override void ManualAwake()
    {
        EventDelegate.Set(SendButton.onClick, Send);
    }

    public void ReloadFriends()
    {
        foreach (FriendButton button in friendButtons) Destroy(button.gameObject);
        friendButtons = FriendButton.AddFriends(friendTemplate, grid, Friends.GetFriends());
    }

    private void Send()
    {
        Friends.SendGifts(friendButtons.ConvertAll(button => button.friendInfo), Close, giftType);
    }
}
