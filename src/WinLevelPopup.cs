/*
 * Shows the end-of-level win screen after an optional pre-win popup, a fullscreen ad and a video
 * ad, choosing among a bonus-level popup, a last-level popup or this one. The static chain runs
 * ShowPopup, RealShowPopup, ShowAdAndPopup, ShowUnityAd and DoWinPopupShow, passing onClose
 * forward, and keeps the chosen instance in a static field. SetLevel stores the level and runs
 * Init, which fills labels, stars, login, side panel and share buttons, and wires Play, Next, Quit
 * and Escape. Which optional widgets are assigned decides both what is shown and the version
 * reported.
 */
using UnityEngine;
using System;

public class WinLevelPopup : IngamePopup
{
	internal LevelConfigAbstract currentLevel;

	public UIButton PlayButton;
	public UIButton NextButton;
	public UIButton QuitButton;

	public ShareButtons shareButtons;

	public UIButton ShareButton;
	public UIButton ShareButtonFb;
	public UIButton ShareButtonOk;
	public UIButton ShareButtonGoogle;

	public UIButton LeaderBoardsButton;

	public UI2DSprite unitTexture;

	public SidePanel sidePanel;

	public FriendsScores friendScores;  
	public LoginButtons loginButton;
	public UILabel levelLabel;
	public UILabel levelLabelNumber;
	public StarsWidget starsWidget;

	protected internal override int GetMinVersion()
	{
		return 4;
	}

	protected internal override int GetVersion()
	{
		// The version comes from the most advanced optional widget assigned: share buttons give 4,
		// friend scores 3, a login button 2 and none of them 0. For example, a layout with only
		// loginButton reports 2, below the minimum of 4.
		if (shareButtons != null) {
			return 4;
		}
		if (friendScores != null) {
			return 3;
		}
		if (loginButton != null) {
			return 2;
		}
		return 0;
	}

	public delegate void OnButtonClick(Campaign campaign, int index);

	/// <summary>
	/// Raised by the Next button with the level's campaign and index, or Normal and 0 when there is
	/// no level. If a handler opens a popup, the automatic move to the next level is skipped.
	/// </summary>
	public static event OnButtonClick OnButtonNextClick;

	#region Static

	public static void ShowPopup(System.Action onClose = null)
	{
		// Without a caller action, closing the popup quits the game.
		if (onClose == null) {
			onClose = The.scenesLogic.QuitGame;
		}
		if (PreWinLevelPopup.PopupExists()) {
			PreWinLevelPopup.ShowPopup(() => RealShowPopup(onClose));
		} else {
			RealShowPopup(onClose);
		}
	}

	private static void RealShowPopup(System.Action onClose = null)
	{
		// With ads on, a 1 ms timeout runs first; unauthorized players may then get a
		// fullscreen ad before the video ad and the popup.
		if (ZenmerexHelper.ShowAdsNow()) {
			UIUtils.SetTimeout(delegate {
				if (!Auth.IsAuthorized() && ZenmerexHelper.NeedShowFullscreenAd()) {
					ZenmerexHelper.ShowFullscreenAd(3, delegate {
						ShowAdAndPopup(onClose);
					});
				} else {
					ShowAdAndPopup(onClose);
				}
			}, 1, "WinLevelShowAdsNow");
		} else {
			ShowAdAndPopup(onClose);
		}
	}

	private static void ShowUnityAd(System.Action onComplete)
	{
		if (ZenmerexHelper.ShowAdsNow()) {
			// The success flag is ignored, so the popup follows whether or not the video played.
			UnityAdManager.ShowAdWhenReady(VideoAdsPlace.WinLevelAuto, delegate(bool success) {
				onComplete();
			});
		} else {
			onComplete();
		}
	}

	private static void ShowAdAndPopup(System.Action onClose)
	{
		ShowUnityAd(delegate {
			DoWinPopupShow(onClose);
		});
	}

	/// <summary>
	/// Holds the last win popup shown, which can be a bonus or last-level subclass; SyncShareButton
	/// checks its type.
	/// </summary>
	private static WinLevelPopup popup = null;

	private static void DoWinPopupShow(System.Action onClose)
	{
		LevelConfigAbstract level = The.levelAbstract;
		// The bonus popup is used only on a first completion of a bonus level. The last-level
		// popup applies when this level's total index equals the maximum normal index. If a
		// variant's prefab is missing, the plain popup is used.
		if (level.levelParameters.levelType == LevelType.BonusLevel && PopupManager.PopupExists(typeof(PopupBonusPassed)) && level.firstCompletion) {
			popup = PrefabLibrary.GetPreloadedPopup(typeof(PopupBonusPassed)) as PopupBonusPassed;
			if (SoundFxManager.instance.bonusReceived != null) {
				SoundUtils.PlaySound(SoundFxManager.instance.bonusReceived);
			}
		} else if (ProgressLogic.GetMaxLevelIndex(LevelType.Normal) == level.levelParameters.indexTotal && PopupManager.PopupExists(typeof(LastWinLevelPopup))) {
			popup = PrefabLibrary.GetPreloadedPopup(typeof(LastWinLevelPopup)) as LastWinLevelPopup;
		} else {
			popup = PrefabLibrary.GetPreloadedPopup(typeof(WinLevelPopup)) as WinLevelPopup;
		}
		// onClose is set before SetLevel, and SetLevel runs before StartAnimation, so the content
		// and the Escape action are in place when the popup appears.
		popup.onClose = onClose;
		popup.SetLevel(level);
		popup.CheckPausePopups();
		popup.StartAnimation();

		if (!DifficultySelectorPopup.PopupExists()) {
			ZenmerexHelper.CheckZenmerexOffers();
		}

		SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
		ZenmerexHelper.ShowBanner();
	}

	private void CheckPausePopups()
	{
		LevelPausePopup.CloseInstance();
	}

	#endregion

	private void SyncLoginPanel()
	{
		if (LeaderBoardsButton != null) {
			if (Integration.EnabledLeaderboards()) {
				NGUITools.SetActiveSelf(LeaderBoardsButton.gameObject, true);
				EventDelegate.Set(LeaderBoardsButton.onClick, OpenLeaderboards);
			} else {
				NGUITools.SetActiveSelf(LeaderBoardsButton.gameObject, false);
			}
		}

		// Login takes precedence: a player who can log in sees the login button, otherwise friend
		// scores show when friends are supported, and otherwise neither shows.
		if (loginButton != null && friendScores != null) {
			if (Auth.CanLogin()) {
				NGUITools.SetActiveSelf(friendScores.gameObject, false);
				NGUITools.SetActiveSelf(loginButton.gameObject, true);
			} else if (Friends.IsFriendsSupported()) {
				NGUITools.SetActiveSelf(friendScores.gameObject, true);
				NGUITools.SetActiveSelf(loginButton.gameObject, false);
				friendScores.SetLevelConfig(currentLevel);
			} else {
				NGUITools.SetActiveSelf(friendScores.gameObject, false);
				NGUITools.SetActiveSelf(loginButton.gameObject, false);
				Debug.Log("Friends are not supported, dont know what to show?");
			}
		}
		SyncSidePanelVisibility();
		SyncShareButton();
	}

	private void SyncSidePanelVisibility()
	{
		if (sidePanel != null) {
			bool visible = false;
			// Matches SyncLoginPanel: the panel is visible when it holds the login button, the
			// friend scores or the leaderboards button.
			if ((loginButton != null) && (friendScores != null)) {
				if(Auth.CanLogin()) {
					visible = true;
				} else if(Friends.IsFriendsSupported()) {
					visible = true;
				}
			}

			if (LeaderBoardsButton != null && Integration.EnabledLeaderboards()) {
				visible = true;
			}
			sidePanel.SetVisible(visible);
		}
	}

	public void SetLevel(LevelConfigAbstract levelConfig)
	{
		currentLevel = levelConfig;
		Init();

		if (unitTexture != null && currentLevel != null) {
			MonsterKind unitMonsterKind = Races.RaceMonster(currentLevel.GetRace());
			SetUnitTexture(unitTexture, unitMonsterKind);
		}
	}
  
  	public void SetUnitTexture(UI2DSprite unitTexture, MonsterKind unitMonsterKind)
	{
		// The monster kind is passed by reference, so SetTexture may change it.
		VersusImages.SetTexture(unitTexture, ref unitMonsterKind, VersusImageKind.Small);
		TweenPosition tweenPosition = unitTexture.GetComponent<TweenPosition>();
		if(tweenPosition != null) {
			// Resetting the factor to 0 replays the slide-in from its start each time SetLevel
			// runs on the reused popup.
			tweenPosition.tweenFactor = 0;
			tweenPosition.PlayForward();
			tweenPosition.enabled = true;
		}
	}

	private void Init()
	{
		
		SyncLoginPanel();
		if(loginButton != null) {
			// The login widget calls SyncLoginPanel back so the panels can be rebuilt after its
			// state changes.
			loginButton.callback = SyncLoginPanel;
			loginButton.SetLevelConfig(currentLevel);
		}else{
			Debug.LogWarning("LoginButtons not found for this popup!");
		}
		StatisticCollector.SendEventHit("Levels", currentLevel.levelParameters.indexTotal.ToString(), "Completed", 20);

		if (levelLabel != null) {
			
			if (currentLevel.levelParameters.levelType == LevelType.BonusLevel) {
				levelLabel.text = Localization.Get("PopupBonusLevelTitle");
			} else {
				levelLabel.text = string.Format(Localization.Get("LevelCompleted"), currentLevel.levelParameters.indexTotal);
			}
		}

		if (levelLabelNumber != null) {
			levelLabelNumber.text = currentLevel.levelParameters.indexTotal.ToString();
		}

		if (starsWidget != null) {
			starsWidget.SetLevelConfig(currentLevel, (int)The.gameLogicAbstract.score);
		}

		if (global::Share.AutoShare()) {
			global::Share.ShareWin(ProgressLogic.GetStars(currentLevel), DifficultyLevel.Normal, true);
		}

		EventDelegate.Set(PlayButton.onClick, delegate() {
			Cancel();
			The.scenesLogic.Replay();
		});

		// A null level takes the default branch. WorldMap levels send Next to the world map; every
		// other kind raises OnButtonNextClick and loads the next level only when no popup is
		// showing afterwards.
		switch (currentLevel == null ? ActionAfterLevelKind.None : currentLevel.levelParameters.actionAfterLevelKind) {
			case ActionAfterLevelKind.WorldMap:
				if (NextButton != null) {
					EventDelegate.Set(NextButton.onClick, delegate() {
						Cancel();
						The.scenesLogic.LoadWorldMapSceneOrMenu();
					});
				}
				break;
			default:
				if (NextButton != null) {
					EventDelegate.Set(NextButton.onClick, delegate() {
						Cancel();
						if (OnButtonNextClick != null) {
							OnButtonNextClick(currentLevel == null ? Campaign.Normal : currentLevel.levelParameters.campaign, currentLevel == null ? 0 : currentLevel.levelParameters.index);
						}

						if (!IngamePopupGeneral.PopupsShown()) {
							The.scenesLogic.NextLevel();
						}
					});
				}
				break;
		}
		EventDelegate.Set(QuitButton.onClick, QuitAction);
		QuitButton.enabled = true;

		SetOnEscapeAction(QuitAction);
	}
		
	private void QuitAction()
	{
		Cancel();
		The.scenesLogic.QuitGame();
	}

		
	private void SyncShareButton()
	{
		if (shareButtons != null) {
			shareButtons.SyncShareButton(Share);
		} else {
			// When no share widget is assigned, one is generated from the separate share buttons,
			// except on the last-level popup.
			if (!(popup is LastWinLevelPopup)) {
				shareButtons = ShareButtons.Generate(this.gameObject, ShareButton, Share, ShareButtonFb, ShareButtonOk, ShareButtonGoogle);
			}
		}
	}

	protected override void AfterStartAnimation()
	{
		if (starsWidget != null) {
			starsWidget.StartAnimation();
		}
	}

	private void OpenLeaderboards()
	{
		Integration.ShowLeaderboard(currentLevel.levelParameters.campaign,currentLevel.levelParameters.index);
		ZenmerexHelper.CheckZenmerexOffers();
	}

	private void Share()
	{
		// A manual share passes false where the automatic share in Init passes true.
		global::Share.ShareWin(ProgressLogic.GetStars(currentLevel), DifficultyLevel.Normal, false);
		ZenmerexHelper.CheckZenmerexOffers();
	}
}
