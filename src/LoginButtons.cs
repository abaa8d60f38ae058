using UnityEngine;

/// <summary>
/// Signs in with the partner network, then runs callback.
/// </summary>
public class LoginButtons : MonoBehaviour
{
    public UIButton loginButton;
    public System.Action callback;

    public void SetLevelConfig(LevelConfigAbstract level)
    {
        EventDelegate.Set(loginButton.onClick, () => Auth.Login(callback));
    }
}
