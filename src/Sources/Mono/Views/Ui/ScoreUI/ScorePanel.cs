/*
 * Star-rating prompt. RegisterListeners bumps a stored show counter, and Start wires five star
 * buttons. OnSure logs the chosen score, sends 3 or more stars to the device rating page and
 * thanks lower scores with a toast. OnSure always sets AppStoreScore, and both exits close the
 * panel and create a UI entity flagged isUITrigger.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;
using UnityEngine;
using UnityEngine.UI;
using static Services;
using I2.Loc;

namespace Sources.Mono.Views.Ui.ScoreUI
{
    public class ScorePanel : BasePopupPanel, IEventListener
    {
        public Sprite starLightSprite;
        public Sprite starDarkSprite;
        public Button[] starBtns;

        /// <summary>
        /// Defaults to five stars when no star is tapped.
        /// </summary>
        private int _score = 5;
        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            var times = Storage.KeyExists("AppStoreScoreShowTimes") ? Storage.Load<int>("AppStoreScoreShowTimes") : 0;
            // A missing counter counts as 0. The first showing saves 1, and every later showing
            // also sets AppStoreScore.
            if (times > 0)
            {
                Storage.Save<bool>("AppStoreScore", true);   
            }
            
            Storage.Save<int>("AppStoreScoreShowTimes", times + 1);
        }

        void Start()
        {
            for (var i = 0; i < 5; i++)
            {
                var curBtn = starBtns[i];
                // Copies i so each click handler keeps its own index rather than the loop
                // variable's final value.
                var index = i;
                curBtn.onClick.AddListener(() =>
                {
                    for (var j = 0; j < 5; j++)
                    {
                        // Tapping star 3 lights stars 1 to 3, darkens stars 4 and 5, and sets
                        // _score to 3.
                        if (j <= index)
                            starBtns[j].GetComponent<Image>().overrideSprite = starLightSprite;
                        else
                            starBtns[j].GetComponent<Image>().overrideSprite = starDarkSprite;
                    }

                    _score = index + 1;
                });
            }
        }

        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClose();
            ((UiEntity) _entity).isDestroyed = true;
            _contexts.ui.CreateEntity().isUITrigger = true;
        }

        public void OnSure()
        {
            SoundPlayer.Instance.ButtonClick();
            ((UiEntity) _entity).isDestroyed = true;
            _contexts.analytics.LogEvent("DormezoAppStoreScore",
                new Dictionary<string, object> {{"score", _score}});
            if (_score >= 3)
            {
                DeviceUtils.gotoRate();
            }
            else
            {
                var toastText = LocalizationManager.GetTranslation("ThanksScore");
                _contexts.ui.Toast(toastText);
            }

            Storage.Save<bool>("AppStoreScore", true);
            _contexts.ui.CreateEntity().isUITrigger = true;
        }
    }
}
