/*
 * Opens the preloaded mass-gift popup for one gift type and reloads its friend list before the
 * animation. If that gift type can't be requested, it falls back to the same timer or invite
 * popups as the single-gift path. A missing prefab is only logged.
 */
using System;
using UnityEngine;

public class SendMassGiftPopup: MassPopupGeneral
{
	public static bool PopupExists()
	{
		return PopupManager.PopupExists(typeof(SendMassGiftPopup));
	}

	public static void ShowPopup(GiftType giftType = GiftType.LIFE, System.Action onClose = null)
	{
		if (Friends.CanRequest(giftType)) {
			if (PopupExists()) {
				SendMassGiftPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(SendMassGiftPopup)) as SendMassGiftPopup;
				popup.giftType = giftType;
				popup.ReloadFriends();
				popup.onClose = onClose;
				popup.StartAnimation();
			} else {
				Debug.LogError("SendMassGiftPopup not found!");
			}
		} else {
			if (Auth.CanGiftsBeSentInGeneral()) {
				GiftNotSentTimerPopup.ShowPopup(onClose);
			} else {
				GiftNotSentInvitePopup.ShowPopup(onClose);
			}
		}
	}
}
