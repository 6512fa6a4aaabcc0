// Stand-in for I2 Localization's LocalizationManager (I2.Loc): the terms of every language come
// from Resources/I2Languages.json, which ships with the game.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public delegate void OnLocalizeCallback();

        /// <summary>Raised after the current language has changed.</summary>
        public static event OnLocalizeCallback OnLocalizeEvent;

        static LanguageSource _source;
        static LanguageSource.Language _current;

        /// <summary>The current language's name, as GetAllLanguages lists it; an unknown name is ignored.</summary>
        public static string CurrentLanguage
        {
            get { return Current.Name; }
            set
            {
                var language = Source.Languages.Find(l => l.Name == value);
                if (language == null || language == _current)
                {
                    return;
                }
                _current = language;
                if (OnLocalizeEvent != null)
                {
                    OnLocalizeEvent();
                }
            }
        }

        public static string CurrentLanguageCode
        {
            get { return Current.Code; }
        }

        public static List<string> GetAllLanguages()
        {
            return Source.Languages.ConvertAll(l => l.Name);
        }

        /// <summary>The term's text in the current language, or null when there is none.</summary>
        public static string GetTranslation(string Term)
        {
            Dictionary<string, string> texts;
            string text;
            if (Term != null && Source.Terms.TryGetValue(Term, out texts) && texts.TryGetValue(Current.Code, out text))
            {
                return text;
            }
            return null;
        }

        static LanguageSource.Language Current
        {
            get { return _current ?? (_current = Source.Languages[0]); }
        }

        static LanguageSource Source
        {
            get
            {
                if (_source == null)
                {
                    var asset = Resources.Load<TextAsset>("I2Languages");
                    _source = JsonConvert.DeserializeObject<LanguageSource>(asset.text);
                }
                return _source;
            }
        }

        /// <summary>
        /// The language file: the languages in order (the first is the one at start), and per term
        /// its text by language code.
        /// </summary>
        class LanguageSource
        {
            public List<Language> Languages { get; set; }
            public Dictionary<string, Dictionary<string, string>> Terms { get; set; }

            public class Language
            {
                public string Name { get; set; }
                public string Code { get; set; }
            }
        }
    }
}
