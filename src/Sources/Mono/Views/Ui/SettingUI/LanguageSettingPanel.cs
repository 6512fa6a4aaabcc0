/*
 * Lists the localization system's languages in a fixed set of eight child slots and lets the
 * player pick one. RefreshView puts a language name in each slot and highlights the current
 * language. It also wires each slot's button so that a click moves the highlight, stores the
 * choice in the ui context and applies it through setLanguage.
 */
using System.Collections.Generic;
using Entitas;
using I2.Loc;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Sources.Mono.Views.Ui.SettingUI
{
    public class LanguageSettingPanel : UnityGameView, IEventListener
    {
        private readonly Color _normalColor = new Color(1, 0.7764706f, 0.29803923f, 1);
        private readonly Color _selectedColor = new Color(0.6f, 0.2784314f, 0.105882354f, 1);
        /// <summary>
        /// Slots are children named lang0 to lang7. Languages after the eighth get no slot, and
        /// slots past the language count are hidden.
        /// </summary>
        private const int LangCnt = 8;
        public SetLanguage setLanguage;

        private List<string> _langs;
        private Transform _selectedTransform;

        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            _langs = LocalizationManager.GetAllLanguages();
            var langCnt = _langs.Count;
            for (var i = 0; i < LangCnt; i++)
            {
                var tr = transform.Find(string.Format("lang{0}", i));
                if (i >= langCnt)
                {
                    tr.gameObject.SetActive(false);
                    continue;
                }

                var lang = _langs[i];
                tr.gameObject.SetActive(true);
                tr.Find("txtLang").GetComponent<Text>().text = lang;
                if (lang == LocalizationManager.CurrentLanguage)
                {
                    // _selectedTransform remembers the highlighted slot so that a later click can
                    // clear it before highlighting the new one.
                    _selectedTransform = tr;
                    tr.Find("selected").gameObject.SetActive(true);
                    tr.Find("txtLang").GetComponent<Text>().color = _selectedColor;
                }

                // tr and lang are declared inside the loop body, so each listener captures its own
                // slot and language.
                tr.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (_selectedTransform != null)
                    {
                        _selectedTransform.Find("selected").gameObject.SetActive(false);
                        _selectedTransform.Find("txtLang").GetComponent<Text>().color = _normalColor;
                    }

                    _selectedTransform = tr;
                    tr.Find("selected").gameObject.SetActive(true);
                    tr.Find("txtLang").GetComponent<Text>().color = _selectedColor;

                    _contexts.ui.ReplaceCurrentLang(lang);

                    // The choice is both stored in the ui context and applied through setLanguage,
                    // and then the tab sound plays.
                    setLanguage._Language = lang;
                    setLanguage.ApplyLanguage();
                    SoundPlayer.Instance.SwitchTab();
                });
            }
        }

        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClose();

            ((UiEntity)_entity).isDestroyed = true;
        }

        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
        }
    }
}
