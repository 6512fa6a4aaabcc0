/*
 * Serializable native ad setting holding an id, cache group, layout, description and an enabled
 * flag stored as a string.
 */
using System;

namespace LanvoVan.Scripts.Ad.Model
{
    [Serializable]
    public class NativeAdSettingConfig
    {
        public string cacheGroup;
        public string id;
        public string isEnabled;
        public string nativeAdLayout;
        public string desc;
    }
}
