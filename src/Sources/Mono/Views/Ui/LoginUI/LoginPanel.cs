/*
 * Login popup that hides the Apple button, moves the Facebook and Google buttons to new heights,
 * and sends each button press as a login request unless the user is already logged in.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Sources.Mono.Utils;

namespace Sources.Mono.Views.Ui.LoginUI
{
    public class LoginPanel : BasePopupPanel, IEventListener
    {
        public GameObject AppleBtn;
        public GameObject FacebookBtn;
        public GameObject GoolgeBtn;

        public override void RefreshView(Contexts contexts, Entitas.IEntity entity)
        {
            AppleBtn.SetActive(false);
            // A 0.01 s tween acts as a near-immediate move of the local Y.
            FacebookBtn.transform.DOLocalMoveY(10, 0.01f);
            GoolgeBtn.transform.DOLocalMoveY(-120, 0.01f);
        }

        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClose();
            ((UiEntity)_entity).isDestroyed = true;
        }

        public void OnApple()
        {
            DoLogin(LoginType.Apple);
        }

        public void OnFacebook()
        {
            DoLogin(LoginType.Facebook);
        }

        public void OnGoogle()
        {
            DoLogin(LoginType.Google);
        }

        public void OnUserTerms()
        {
            // Opens the configured terms URL only when the config has one.
            if (_contexts.config.hasUserTerms)
            {
                Application.OpenURL(_contexts.config.userTerms.value);
            }
        }

        public void RegisterListeners(Contexts contexts, Entitas.IEntity entity)
        {
        }

        private void DoLogin(LoginType type)
        {
            Debug.Log(string.Format("LoginPanel, isLogin={0}", _contexts.login.isLogin));
            // Skips the request while the login context reports logged in, so repeated taps add no
            // further DoLogin.
            if (!_contexts.login.isLogin)
            {
                _contexts.login.ReplaceDoLogin(type);
            }
        }
    }
}
