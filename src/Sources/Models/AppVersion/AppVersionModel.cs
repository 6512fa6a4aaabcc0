using System;

namespace Sources.Models.AppVersion {
    /// <summary>
    /// An entry of AppVersionListModel; nothing reads its contents yet.
    /// </summary>
    [Serializable]
    public class AppVersionModel {
    }
}
