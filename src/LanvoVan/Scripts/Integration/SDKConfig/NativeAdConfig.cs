/*
 * NativeAdConfig is a ScriptableObject asset, creatable from the editor's asset menu, that holds
 * four ad configuration strings. NativeAdData is a serializable record with the same four strings
 * plus an integer platform field.
 */
using System;
using UnityEngine;

namespace LanvoVan.Scripts.Integration.SDKConfig
{
    [CreateAssetMenu(menuName = "LANVOVAN/NativeAdConfig")]
    public class NativeAdConfig : ScriptableObject
    {
        /// <summary>
        /// Each string defaults to empty rather than null.
        /// </summary>
        public string adSettingConfig = "";
        
        public string adCacheConfig = "";
        
        public string adKeyConfig = "";
        
        public string adGroupConfig = "";
    }
    
    [Serializable]
    public class NativeAdData
    {
        [SerializeField]
        public int platformEnum;

        [Header("adSettingConfig")]
        public string adSettingConfig = "";
        
        [Header("adCacheConfig")]
        public string adCacheConfig = "";
        
        [Header("adKeyConfig")]
        public string adKeyConfig = "";
        
        [Header("adGroupConfig")]
        public string adGroupConfig = "";
    }
}
