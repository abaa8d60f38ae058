/*
 * Shows a gift popup for one friend when gifts can be sent now, and otherwise falls back to a
 * timer popup or, if gifts can't be sent at all, an invite popup. ShowPopup fills the preloaded
 * instance through SetFriendInfo before starting its animation. The send button is wired once in
 * ManualStart and sends a one-item list built from the stored friend, passing Close as the
 * completion callback.
 */
using UnityEngine;

public class SendGiftPopup : IngamePopup
{

	public UISprite Loading;
	public UITexture PhotoTexture;
	public UILabel FriendNameLabel;
	public UIButton SendGiftButton;

	private FriendInfo friendInfo;

	public static void ShowPopup(FriendInfo friendInfo, System.Action onClose = null)
	{
		if (Auth.CanGiftsBeSentNow()) {
			SendGiftPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(SendGiftPopup)) as SendGiftPopup;
			
			popup.SetFriendInfo(friendInfo);
			popup.onClose = onClose;
			popup.StartAnimation();
		} else if (Auth.CanGiftsBeSentInGeneral()) {
			GiftNotSentTimerPopup.ShowPopup(onClose);
		} else {
			GiftNotSentInvitePopup.ShowPopup(onClose);
		}
	}

	protected override void ManualStart()
	{
		EventDelegate.Set(SendGiftButton.onClick, delegate() {
			Friends.SendGifts(new System.Collections.Generic.List<FriendInfo>() { friendInfo }, Close);
		});
	}

	public void SetFriendInfo(FriendInfo newFriendInfo)
	{
		// A null friend is logged and replaced with an unknown-user placeholder, so the photo and
		// name calls below still have an object to work on.
		if (newFriendInfo == null) {
			Debug.LogError("Sending gift to null?!");
			newFriendInfo = FriendInfo.GetUnknownUser(null);
		}
		friendInfo = newFriendInfo;
		friendInfo.GetPhoto(Loading.gameObject, PhotoTexture.gameObject, MonsterKind.None);
		FriendNameLabel.text = friendInfo.GetFullName();
		if (SendGiftButton != null) {
			AutoFocusButton.Set(SendGiftButton.gameObject);
		}
	}

	protected internal override bool AutofocusSetFromCode()
	{
		return true;
	}
}
