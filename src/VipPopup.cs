/*
 * Popup holding a VIP purchase button that receives this popup at start. PopupExists is false
 * whenever the VIP_ENABLED flag is off, whether or not the prefab exists.
 */
using UnityEngine;

public class VipPopup : IngamePopup
{
	[Required]
	public BuyVipButton buyVipButton;

	protected override void ManualStart()
	{
		buyVipButton.SetPopup(this);
	}

	public static bool PopupExists()
	{
		if (!The.config.HasFlag(Flag.VIP_ENABLED)) {
			return false;
		}
		return PopupManager.PopupExists(typeof(VipPopup));
	}

	public static void ShowPopup(System.Action onClose = null)
	{
		VipPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(VipPopup)) as VipPopup;
		popup.onClose = onClose;
		popup.StartAnimation();
	}
}
