/*
 * Renders one mailbox entry and handles declining it. SetItem stores the item and turns the sender
 * into a FriendInfo: an administrator entry for the player's own or a missing uid, a known friend,
 * or an unknown placeholder. It then fills the icon, message and count by gift type. Game messages
 * also spawn small reward icons, while item request and response types go to static event
 * subscribers. Decline hides the row, removes the item from the stored mailbox and sends
 * rejections. Selection and single accept are passed to the toggle and the owning popup.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Handles items in mailbox, buttons to accept (or decline) area here.. and so on
/// </summary>
public class MailBoxButton : MonoBehaviour
{
	public UIToggle toggle;
    public UILabel message;
    public FriendButton friendButton;
	public UISprite icon;
    public UILabel count;
	public UIButton close;

    public UISprite smallButton;
    public UIGrid smallPanel;
    public MailBoxPopup popup;

    MailboxItem item;
    public bool acceptOnClick = false;

    /// <summary>
    /// Size cap passed to MakePixelPerfect for both the main icon and the bonus icons.
    /// </summary>
    public int MaxSpriteDimension = 65;

    public delegate void OnButtonEventHandler(MailBoxButton button, MailboxItem item, FriendInfo friendInfo);

    /// <summary>
    /// Static, so subscribers hear from every row; each call passes the row, the item and the
    /// resolved sender.
    /// </summary>
    public static event OnButtonEventHandler OnItemRequest;
    public static event OnButtonEventHandler OnItemResponse;

	public void SetItem (MailboxItem item)
	{
        if (item == null)
        {
            Debug.LogError("Mailbox item is null :(");
            return;
        }
		this.item = item;
		// Replaces any earlier handler, so a reused row declines only its current item.
		EventDelegate.Set (close.onClick, Decline);
        // A null sender uid becomes empty, which sends it to the administrator branch below.
        string uid = item.senderUid != null? item.senderUid : string.Empty;
        icon.spriteName = IconsHelper.Convert(item.type);
		icon.MakePixelPerfect(MaxSpriteDimension);

        FriendInfo friend;
        if (uid == Auth.GetClientUid() || uid == string.Empty)
        {
            friend = FriendInfo.GetAdministratorUser(uid, item.sender);
        }
        else if (Friends.FriendExists(uid))
        {
            friend = Friends.GetFriendInfo(uid);
        }
        else
        {
            friend = FriendInfo.GetUnknownUser(uid);
            Debug.Log("Got gift from unknown friend: " + uid);
            Debug.Log("Total friends: " + Friends.GetFriendsCount());
        }



        SetFriendInfo(friend);

        // The small button is the template that AddSmallBonus clones, so the original stays
        // hidden.
        if (smallButton != null)
        {
            NGUITools.SetActive(smallButton.gameObject, false);
        }


        string senderName = friend.GetFullName();
        string msg = string.Empty;

        // Cleared first, so types that set no count, such as UNLOCK, show nothing.
        count.text = string.Empty;
        switch(item.type)
        {
		case GiftType.LIFE:
		        msg = string.Format(Localization.Get("ReceivedLifeMailbox"), senderName);
			count.text = "+1";
			break;
		case GiftType.GIFT:
			msg = string.Format(Localization.Get("SendMeALifeMailbox"), senderName);
			count.text = "+1";
			break;
        case GiftType.MESSAGE:
                // Uses the raw sender field and message, not the resolved friend's name.
                msg = string.Format(Localization.Get("MailBoxGameMessage"), item.sender, item.message);
                foreach (BonusItem bonusItem in item.items)
                {
                    try
                    {
                            // A type string that doesn't parse as RewardType throws, and only that
                            // bonus is skipped; the rest still show.
                            RewardType rewardType = (RewardType)System.Enum.Parse(typeof(RewardType), bonusItem.type);
                            AddSmallBonus(rewardType, bonusItem.amount, bonusItem.item);

                    }
                    catch (System.Exception) //smth gone wrong while converting from string to RewardType
                    {
                        continue;
                    }

                }

                break;
		case GiftType.UNLOCK:
			msg = string.Format(Localization.Get("SendMeAKeyMailbox"), senderName);
            	break;
        // These types set no message here, so msg stays empty and the label is blank unless a
        // subscriber changes it.
        case GiftType.ITEM_REQUEST:
                if (OnItemRequest != null)
                    OnItemRequest(this, item, friend);
                break;
        case GiftType.ITEM_RESPONSE:
            if (OnItemResponse != null)
                OnItemResponse(this, item, friend);
            break;
        }
		message.text = msg;
	}

    void AddSmallBonus(RewardType rewardType, int amount, string itemName)
    {

        GameObject newBonusGo = NGUITools.AddChild(smallPanel.gameObject, smallButton.gameObject);

        UISprite smallIcon = newBonusGo.GetComponent<UISprite>();
        NGUITools.SetActive(smallIcon.gameObject, true);
        // Takes the first UILabel among the clone's children, inactive ones included.
        UILabel smallCount = newBonusGo.GetComponentsInChildren<UILabel>(true)[0];



        smallIcon.spriteName = IconsHelper.Convert(rewardType, itemName);
        smallIcon.MakePixelPerfect(MaxSpriteDimension);

        if (smallCount != null)
        {
            if (amount > 1)
            {
                smallCount.text = "+" + amount;
            }
            else
            {
                smallCount.text = "+" + amount;
            }
        }

        // Once any bonus is added, the main icon and count are hidden and the bonus icons take
        // their place.
        NGUITools.SetActive(icon.gameObject, false);
        NGUITools.SetActive(count.gameObject, false);

        smallPanel.ForceReposition();
    }

	void Decline ()
	{
        // hide on click
        NGUITools.SetActive(gameObject, false);

        The.progress.mailbox.RemoveByMailboxItem(item);
        // Listeners are told about the mail change right after removal, before any rejection is
        // sent.
        GuiBase.UpdateResourceListeners(ResourceType.Mail, item.type + " rejected");

        List <FriendInfo> users = new List<FriendInfo>();
	    FriendInfo sender = Friends.GetFriendInfo(item.senderUid);
	    // For a sender who is not a known friend, a bare FriendInfo holding only the uid still
	    // gets a rejection, whatever the item type.
	    if (sender == null)
	    {
            Debug.LogError("Sender does not exist: " + item.senderUid);
            users.Add(new FriendInfo {uid = item.senderUid});
	        Friends.RejectGiftRequest(users, this.item.id);
            return;
	    }
        users.Add(sender);      
    
	    // For known senders, only UNLOCK and GIFT items send a rejection; other types are only
	    // removed locally.
	    switch (item.type)
		{
		case GiftType.UNLOCK:
            Friends.RejectGiftRequest(users, this.item.id);
			Debug.Log("Unlock key request rejected");
			break;
		case GiftType.GIFT:
            Friends.RejectGiftRequest(users, this.item.id);
			Debug.Log("Life request rejected");
			break;
		}

        if (item.Expired())
        {
            Debug.LogError("Item is already expired~!");
            return;
        }
		
	}

	public void SetPosition (int i, int paddingY)
	{
		// Rows stack downward: i = 3 with paddingY 80 puts the row at y = -240.
		float y = i * paddingY;
		transform.localPosition = new Vector3 (0f, -y, 0f);
	}

    public void SetFriendInfo(FriendInfo newFriendInfo)
	{
        friendButton.SetFriendInfo(newFriendInfo);
        friendButton.ManualStart();
	}

    public void AcceptSingle()
    {
        // Does nothing unless accept-on-click is on and a popup is assigned.
        if (acceptOnClick && popup != null)
        {
            popup.AcceptSingle(this);
        }
    }


	public bool Selected
	{
		get { return toggle.value; }
		set { toggle.value = value; }
	}

    public MailboxItem GetMailboxItem()
	{
		return item;
	}

}
