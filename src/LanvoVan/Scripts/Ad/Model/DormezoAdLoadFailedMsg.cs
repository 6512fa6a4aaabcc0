/*
 * Serializable data holder for an ad load failure, with a numeric code and message text.
 */
using System;

namespace LanvoVan.Scripts.Ad.Model
{
    [Serializable]
    public class DormezoAdLoadFailedMsg
    {
        public int code;
        public string msg;
    }
}
