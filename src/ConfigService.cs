/*
 * Returns a song's display name for the current localization language, and falls back to the given
 * id when there is no config entry for it.
 */
using System;
using Sources.Mono.Utils;
using I2.Loc;

public class ConfigService : IConfigService
{
    public string GetSongName(string tid)
    {
        var songName = tid;
        ConfigEntity configEntity = Contexts.sharedInstance.config.GetEntityWithLanguageMusic(tid);
        if (configEntity != null)
        {
            // An exact language code is tried first. Otherwise a code containing "pt" or "es" uses
            // that entry ("pt-BR" gives "pt"), and that entry must exist or the lookup throws. Any
            // other code keeps the id.
            var lang = LocalizationManager.CurrentLanguageCode;

            if (configEntity.languageMusic.songName.ContainsKey(lang))
            {
                songName = configEntity.languageMusic.songName[lang];
            }
            else
            {
                if (lang.Contains("pt"))
                {
                    songName = configEntity.languageMusic.songName["pt"];
                }
                else if (lang.Contains("es"))
                {
                    songName = configEntity.languageMusic.songName["es"];
                }
            }

           
        }

        return songName;
    }
}
