/*
 * Popup offering a close button, Google login and a user-terms link. OnGoogle asks for a login by
 * replacing the DoLogin component on the login context, but only while that context isn't flagged
 * as logged in. The terms link opens only when the config context holds a userTerms value.
 */
using UnityEngine;
using Entitas;
using DG.Tweening;
using deVoid.Utils;
using Sources.Mono.Utils;
using UnityEngine.UI;
using Toggle = UnityEngine.UI.Toggle;
using static Services;

public class LoginConflictPanel : UnityGameView, IEventListener
{
    public override void RefreshView(Contexts contexts, IEntity entity)
    {
    }

    public void OnClose()
    {
        ((UiEntity) _entity).isDestroyed = true;
    }

    public void OnGoogle()
    {
        DoLogin(LoginType.Google);
    }

    public void OnUserTerms()
    {
        if (_contexts.config.hasUserTerms)
        {
            Application.OpenURL(_contexts.config.userTerms.value);
        }
    }

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
    }

    private void DoLogin(LoginType type)
    {
        Debug.Log($"LoginConflictPanel, isLogin={_contexts.login.isLogin}");
        if (!_contexts.login.isLogin)
        {
            _contexts.login.ReplaceDoLogin(type);
        }
    }
}
