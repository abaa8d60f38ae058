using System;
using UnityEngine;

/// <summary>
/// A popup taken from the PrefabLibrary. StartAnimation shows it, Close hides it and runs onClose, Cancel hides
/// it without. Subclasses hook in through the Manual methods, run from Awake, Start and OnDestroy.
/// </summary>
public class IngamePopup : IngamePopupGeneral
{
    public UIButton CloseButton;
    public Action onClose;

    Action escapeAction;

    void Awake()
    {
        if (CloseButton != null) EventDelegate.Set(CloseButton.onClick, Close);
        ManualAwake();
    }

    void Start()
    {
        ManualStart();
    }

    void OnDestroy()
    {
        popups.Remove(this);
        ManualOnDestroy();
    }

    void Update()
    {
        if (escapeAction != null && Input.GetKeyDown(KeyCode.Escape)) escapeAction();
    }

    public void StartAnimation()
    {
        NGUITools.SetActive(gameObject, true);
        if (!popups.Contains(this)) popups.Add(this);
        if (!AutofocusSetFromCode() && CloseButton != null) AutoFocusButton.Set(CloseButton.gameObject);
        AfterStartAnimation();
    }

    public void Close()
    {
        Cancel();
        if (onClose != null) onClose();
    }

    public void Cancel()
    {
        popups.Remove(this);
        NGUITools.SetActive(gameObject, false);
    }

    public bool IsPopupNotShownOrInHidingProcess()
    {
        return !popups.Contains(this);
    }

    /// <summary>
    /// What the escape key does while the popup is shown.
    /// </summary>
    protected void SetOnEscapeAction(Action action)
    {
        escapeAction = action;
    }

    /// <summary>
    /// The library's copy of the popup, with its onClose set.
    /// </summary>
    protected static T Preloaded<T>(Action onClose) where T : IngamePopup
    {
        T popup = PrefabLibrary.GetPreloadedPopup(typeof(T)) as T;
        popup.onClose = onClose;
        return popup;
    }

    protected virtual void ManualAwake() { }
    protected virtual void ManualStart() { }
    protected virtual void ManualOnDestroy() { }
    protected virtual void AfterStartAnimation() { }

    /// <summary>
    /// True when the popup sets the focused button itself; otherwise the close button gets the focus.
    /// </summary>
    protected internal virtual bool AutofocusSetFromCode() { return false; }
    protected internal virtual int GetMinVersion() { return 0; }
    protected internal virtual int GetVersion() { return 0; }
}
