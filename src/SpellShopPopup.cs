/*
 * Opens the preloaded spell shop, setting onClose before Init hands Close to the spell list.
 * Without the shop prefab it logs a warning and opens the single-spell purchase popup for the
 * given default kind.
 */
using UnityEngine;

public class SpellShopPopup : IngamePopup
{
	[Required]
	public BuySpellList buySpellList;

	public static bool PopupExists()
	{
		return PopupManager.PopupExists(typeof(SpellShopPopup));
	}

	public static void ShowPopup(SpellKind defaultSpellKind, System.Action onClose = null)
	{
		if (PopupExists()) {
			SpellShopPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(SpellShopPopup)) as SpellShopPopup;
			popup.onClose = onClose;
			popup.Init();
			popup.StartAnimation();
		} else {
			Debug.LogWarning("No spellshop popup found!");
			BuySpellPopup.ShowPopup(defaultSpellKind);
		}
	}

	private void Init()
	{
		buySpellList.Init(Close);
	}
}
