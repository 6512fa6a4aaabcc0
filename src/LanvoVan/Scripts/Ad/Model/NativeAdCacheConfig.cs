/*
 * Serializable cache group entry whose fields, including the auto-load flag, are all held as
 * strings.
 */
using System;

namespace LanvoVan.Scripts.Ad.Model
{
    [Serializable]
    public class NativeAdCacheConfig
    {
        public string keys;
        public string type;
        public string id;
        public string isAutoLoad;
    }
}
