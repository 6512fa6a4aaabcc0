/*
 * Serializable data shapes for a version list and for an asset configuration that holds
 * AssetItemModel entries, each with its own version number; the asset types render themselves as
 * JSON through JsonUtils in ToString.
 */
using System;

namespace Sources.Models.AppVersion {
    [Serializable]
    public class AppVersionListModel {
        public AppVersionModel[] array;
    }
    
    [Serializable]
    public class AssetConfigModel {
        public long vers;
        public long lastupdate;
        public AssetItemModel[] items;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
    
    [Serializable]
    public class AssetItemModel {
        public string name;
        public string type;
        public string path;
        public long version;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
}
