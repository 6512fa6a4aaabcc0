/*
 * Serializable record that ties a network and an id to a key string.
 */
using System;

namespace LanvoVan.Scripts.Ad.Model
{
    [Serializable]
    public class NativeAdKeyConfig
    {
        public string network;
        public string id;
        public string key;
    }
}
