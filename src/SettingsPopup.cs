/*
 * Settings popup that mirrors the notification and message-receiving state into toggles and offers
 * quit, restart and main-menu actions for a running level. ShowPopup calls Init on the preloaded
 * instance, which reads current values into the toggles and wires their handlers; without the
 * prefab it falls back to the menu settings popup, then the language picker. A static event
 * subscribed in ManualAwake and removed in ManualOnDestroy keeps the messages toggle in sync when
 * that state changes elsewhere.
 */
using UnityEngine;

public class SettingsPopup : IngamePopup
{
	public UILabel currentVersion;

	public UIToggle pushNotificationToggle;

	public UIButton recieveMessagesButton;
	public UIToggle recieveMessagesToggle;

	public UIButton contactUsButton;

	protected override void ManualAwake()
	{
		base.ManualAwake();
		KakaoPaymentServiceUnity.onChangeBlockedMessagesState += SyncBlockedMessagesFunction;
	}

	protected override void ManualOnDestroy()
	{
		base.ManualOnDestroy();
		// The event is static, so without this removal it would keep a reference to a destroyed
		// popup.
		KakaoPaymentServiceUnity.onChangeBlockedMessagesState -= SyncBlockedMessagesFunction;
	}

	public static bool PopupExists()
	{
		return PopupManager.PopupExists(typeof(SettingsPopup));
	}

	public static void ShowPopup(System.Action onClose = null)
	{
		if (PopupExists()) {
			SettingsPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(SettingsPopup)) as SettingsPopup;
			popup.Init();
			popup.onClose = onClose;
			popup.StartAnimation();
		} else if (MenuSettingsPopup.PopupExists()) {
			MenuSettingsPopup.ShowPopup(onClose);
		} else {
			Debug.Log("Popup not exists! SettingsPopup");
			LanguagePickerPopup.ShowPopup(onClose);
		}
	}

	public void OpenControlSettings()
	{
		KeyboardSettingsPopup.ShowPopup();
	}

	internal void Init()
	{
		if (contactUsButton != null) {
			EventDelegate.Set(contactUsButton.onClick, ContactUs);
		}

		if (pushNotificationToggle != null) {
			pushNotificationToggle.value = GlobalLogic.NotificationsEnabled();
			EventDelegate.Set(pushNotificationToggle.onChange, ToggleNotifications);
		}

		if (recieveMessagesToggle != null) {
			recieveMessagesToggle.value = KakaoPaymentServiceUnity.MessagesEnabledByKakao();
			// The toggle only displays the state: the button requests the change, and the toggle
			// is refreshed when onChangeBlockedMessagesState fires.
			EventDelegate.Set(recieveMessagesButton.onClick, ToggleMessagesEnabled);
		}

		currentVersion.text = string.Format(Localization.Get("CurrentVersion"), The.config.Version);
	}

	private void ToggleMessagesEnabled()
	{
		KakaoPaymentServiceUnity.ToggleMessagesEnabled();
	}

	private void SyncBlockedMessagesFunction()
	{
		if (recieveMessagesToggle != null) recieveMessagesToggle.value = KakaoPaymentServiceUnity.MessagesEnabledByKakao();
	}

	private void ToggleNotifications()
	{
		// Stored as 1 or 0, read from the toggle that raised onChange.
		GlobalLogic.SetEnableNotifications(UIToggle.current.value ? 1 : 0);
	}

	private void ContactUs()
	{
		ReportBugPopup.ShowPopup();
	}

	public void QuitGame()
	{
		QuitMissionPopup.ShowPopup(The.levelAbstract);
	}

	public void QuitToMainMenu()
	{
		ConfirmPopup.ShowPopup(Localization.Get("AreYouSureExitMainMenuDescr"), Localization.Get("AreYouSureExitButton"),
			delegate {
				The.gameLogicAbstract.Lose(LostCondition.ManualLost, The.scenesLogic.LoadMenu);
			});
	}

	public void RestartGame()
	{
		// Closes the popup first, then records a manual loss with Replay as the continuation.
		Close();
		The.gameLogicAbstract.Lose(LostCondition.ManualLost, The.scenesLogic.Replay);
	}
}
