/*
 * Shows a level's mission briefing in an in-game popup. ShowPopup takes the preloaded instance and
 * calls SetLevel, which stores the level and runs Init to fill the win-condition panel, labels,
 * stars and unit sprite; then StartAnimation plays the popup in. SetText schedules an auto-close
 * through StartClose after closeTimeout, and does so only once per instance. Start sizes the panel
 * from the number of active grid rows and shows the unit sprite only while the panel stays short
 * enough.
 */
using UnityEngine;
using System;

public class MissionTutorialPopup : IngamePopup
{
    [Tooltip("Label for level description")]
    public UILabel text;
    [Tooltip("Will show \"level\" and number")]
    public UILabel levelName;
    [Tooltip("levelName will show only level number")]
    public UILabel LevelNumber;
    [Tooltip("Will show only localised \"level\" text")]
	public UILabel LevelText;
	public UI2DSprite unitTexture;
	public StarsWidget starsWidget;
	public int closeTimeout;
    public WinConditionPanel winConditionPanelCoins;
    public GameObject noWinConditionPanel;

    public UIWidget panel;
    private UIGridScaler grid;
    private LevelConfigAbstract currentLevel;
    /// <summary>
    /// Counted once in Start and never reset, so the height formula assumes Start runs a single
    /// time.
    /// </summary>
    private int rows;
    /// <summary>
    /// Cleared by the first SetText call, so a later SetLevel on the same instance does not
    /// schedule a second close timer.
    /// </summary>
    private bool autoClose = true;
    public int minHeight = 500;
    public int enableUnit = 570;
    private int buttonHeight = 142;

    private void Start()
    {
        if (unitTexture != null)
        {
            unitTexture.gameObject.SetActive(false);
        }
        grid = winConditionPanelCoins.GetComponent<UIGridScaler>();
        foreach (GameObject obj in grid.objects)
        {
            if (obj.activeInHierarchy)
            {
                rows++;
            }
        }
        buttonHeight = Mathf.RoundToInt(grid.buttonHeight);
        // Worked example: minHeight 500, two active rows and a button height of 142 give 784,
        // which is above enableUnit 570, so the sprite stays hidden; with no active rows the
        // height is 500 and the sprite is shown.
        panel.height = minHeight + rows * buttonHeight;
        if (panel.height <= enableUnit && unitTexture != null)
        {
            unitTexture.gameObject.SetActive(true);
        }
    }

    internal protected override bool AutofocusSetFromCode()
    {
        return true;
    }
    
	public static bool PopupExists()
	{
        return PopupManager.PopupExists (typeof(MissionTutorialPopup));
	}

	public static bool WinLosePopupsShown()
	{
		// The type test is an exact match, so subclasses of these three popups do not block the
		// mission popup.
		foreach (IngamePopupGeneral gen in IngamePopupGeneral.popups)
		{
			if (gen.GetType () == typeof(WinLevelPopup)) return true;
            if (gen.GetType() == typeof(LoseLevelPopup)) return true;
            if (gen.GetType() == typeof(LiveLostPopup)) return true;
        }
		return false;
	}

    /// <summary>
    /// Does nothing while a win, lose or life-lost popup is open; when the library has no mission popup,
    /// onClose is still called at once so the caller's flow carries on.
    /// </summary>
    public static void ShowPopup(LevelConfigAbstract level, System.Action onClose = null, bool secondPanel = false)
    {
        if (WinLosePopupsShown() == false)
        {
            if (PopupExists())
            {
                var popup = PrefabLibrary.GetPreloadedPopup(typeof(MissionTutorialPopup)) as MissionTutorialPopup;
                popup.SetLevel(level);
                popup.onClose = onClose;
                popup.StartAnimation();
            }
            else if (onClose != null) onClose();
        }
        else
        {
            Debug.LogWarning("Mission popup not shown - already won/lost");
        }
    }

    public void SetText(string shortTargetText)
    {
        if (levelName != null)
        {
            if (currentLevel.levelParameters.levelType == LevelType.BonusLevel)
            {
                levelName.text = Localization.Get("PopupBonusLevelTitle");
            }
            else
            {
                levelName.text = string.Format(Localization.Get("LevelName"), currentLevel.levelParameters.indexTotal);
            }
        }
        if (LevelText != null)
        {
            // Keeps the localized format text up to its first '{', so a format such as "Level {0}"
            // leaves "Level " with its trailing space.
            LevelText.text = Localization.Get("LevelName").Split('{')[0];
        }
        if (LevelNumber != null)
        {
            LevelNumber.text = currentLevel.levelParameters.indexTotal.ToString();
        }
        if (text != null)
        {
            text.text = shortTargetText;
        }

        // In bot play the timeout is forced to 800 before the timer is scheduled, whatever value
        // was set in the inspector.
        if (GlobalSetup.bot)
        {
            closeTimeout = 800;
        }
        if (autoClose)
        {
            UIUtils.SetTimeout(StartClose, closeTimeout, "MissionPopupAutoClose");
        }
        autoClose = false;
    }

    private void StartClose()
    {
        // The Unity null check makes a timer that fires after the object is destroyed do nothing;
        // it also does nothing if the popup is already hiding or not shown.
        if (this != null && !IsPopupNotShownOrInHidingProcess())
        {
            Close();
        }
    }

    public void SetLevel(LevelConfigAbstract level)
    {
        this.currentLevel = level;
        Init();
    }

    private void Init()
    {
        // The panel receives the level and this popup's Close only when WinConditionPanelExists
        // approves it.
        if (WinConditionPanel.WinConditionPanelExists(winConditionPanelCoins, noWinConditionPanel))
        {
            winConditionPanelCoins.SetCurrentLevel(currentLevel);
            winConditionPanelCoins.SetCloseAction(Close);
        }

        SetText(currentLevel.GetShortTargetText());

        // Returning here without a stars widget also skips setting the unit sprite below.
        if (starsWidget == null) return;
        starsWidget.SetLevelConfig(currentLevel, (int) The.gameLogicAbstract.score);

		if (unitTexture != null) {
			MonsterKind monsterKind = Races.RaceMonster(currentLevel.GetRace());
			SetUnitTexture(unitTexture, monsterKind);
		}
	}

    protected override void AfterStartAnimation()
    {
        if (winConditionPanelCoins != null)
        {
            winConditionPanelCoins.StartAnimation();
        }
    }

    public void SetUnitTexture(UI2DSprite unitTexture, MonsterKind unitMonsterKind)
	{
		VersusImages.SetTexture(unitTexture, ref unitMonsterKind, VersusImageKind.Small);
		TweenPosition t = unitTexture.GetComponent<TweenPosition>();
        if (t != null)
        {
			// Resetting the factor to 0 before PlayForward replays the tween from its start each
			// time a level is set.
			t.tweenFactor = 0;
            t.PlayForward();
			t.enabled = true;
		}
    }
}
