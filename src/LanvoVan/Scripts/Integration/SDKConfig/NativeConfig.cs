/*
 * Holds path and marker constants for exported config assets, Android build files and the iOS
 * Podfile. Export paths point under Assets/Resources and end in ".asset". Load paths are the same
 * files relative to a Resources folder, with no extension, as Resources.Load expects. The flag
 * strings come in start/end pairs, and their exact text, leading spaces included, is part of the
 * value.
 */
using System;
using System.IO;

namespace LanvoVan.Scripts.Integration.SDKConfig
{
    public class NativeConfig
    {
        /// <summary>
        /// A mutable static, unlike LOG_ENABLE, which is fixed at true.
        /// </summary>
        [NonSerialized]public static bool IS_EDITOR = false;
        public static readonly bool LOG_ENABLE = true;

        public const string ANDROID_CONFIG_EXPORT_PATH = "Assets/Resources/LanvoVanConfig/Android/";
        public const string IOS_CONFIG_EXPORT_PATH = "Assets/Resources/LanvoVanConfig/iOS/";
        public const string INIT_CONFIG_ANDROID_DEFAULT_NAME = "DORMEZO_INIT_CONFIG_ANDROID";
        public const string INIT_CONFIG_IOS_DEFAULT_NAME = "DORMEZO_INIT_CONFIG_IOS";
        public const string AD_CONFIG_ANDROID_DEFAULT_NAME = "DORMEZO_AD_CONFIG_ANDROID";
        public const string AD_CONFIG_IOS_DEFAULT_NAME = "DORMEZO_AD_CONFIG_IOS";
        public const string AD_CONFIG_IPAD_DEFAULT_NAME = "DORMEZO_AD_CONFIG_IPAD";

        /// <summary>
        /// Gives "Assets/Resources/LanvoVanConfig/Android/DORMEZO_INIT_CONFIG_ANDROID.asset". The
        /// trailing "/" means Path.Combine adds no separator.
        /// </summary>
        public static readonly string ANDROID_INIT_CONFIG_EXPORT_PATH =
            Path.Combine(ANDROID_CONFIG_EXPORT_PATH, $"{INIT_CONFIG_ANDROID_DEFAULT_NAME}.asset");
        
        /// <summary>
        /// Gives "Assets/Resources/LanvoVanConfig/iOS/DORMEZO_INIT_CONFIG_IOS.asset"; no separator
        /// is added because the folder ends in "/".
        /// </summary>
        public static readonly string IOS_INIT_CONFIG_EXPORT_PATH =
            Path.Combine(IOS_CONFIG_EXPORT_PATH, $"{INIT_CONFIG_IOS_DEFAULT_NAME}.asset");

        /// <summary>
        /// The folder part has no trailing separator, so Path.Combine inserts the platform's own
        /// separator: "/" on Unix-like systems, a backslash on Windows.
        /// </summary>
        public static readonly string ANDROID_INIT_CONFIG_LOAD_PATH =
            Path.Combine("LanvoVanConfig/Android", INIT_CONFIG_ANDROID_DEFAULT_NAME);

        public static readonly string IOS_INIT_CONFIG_LOAD_PATH =
            Path.Combine("LanvoVanConfig/iOS", INIT_CONFIG_IOS_DEFAULT_NAME);
        
        // ad config
        public static readonly string ANDROID_AD_CONFIG_EXPORT_PATH =
            Path.Combine(ANDROID_CONFIG_EXPORT_PATH, $"{AD_CONFIG_ANDROID_DEFAULT_NAME}.asset");
        
        public static readonly string IOS_AD_CONFIG_EXPORT_PATH =
            Path.Combine(IOS_CONFIG_EXPORT_PATH, $"{AD_CONFIG_IOS_DEFAULT_NAME}.asset");

        public static readonly string ANDROID_AD_CONFIG_LOAD_PATH =
            Path.Combine("LanvoVanConfig/Android", AD_CONFIG_ANDROID_DEFAULT_NAME);

        public static readonly string IOS_AD_CONFIG_LOAD_PATH =
            Path.Combine("LanvoVanConfig/iOS", AD_CONFIG_IOS_DEFAULT_NAME);
        
        /// <summary>
        /// The iPad ad config sits in the iOS folder beside the iOS one and differs only by file
        /// name.
        /// </summary>
        public static readonly string IPAD_AD_CONFIG_LOAD_PATH =
            Path.Combine("LanvoVanConfig/iOS", AD_CONFIG_IPAD_DEFAULT_NAME);
        

        // gradle
        public const string ANDROID_FILE_PATH = "Assets/Plugins/Android/";
        public const string ANDROID_DORMEZO_LIBS_PATH = "Assets/Plugins/Android/libs/DormezoLibs";
        public const string ANDROID_GOOGLE_SERVICES_NAME = "google-services.json";
        public const string MANIFEST_MAIN_NAME = "AndroidManifest.xml";
        public const string MANIFEST_LAUNCHER_NAME = "LauncherManifest.xml";
        public const string GRADLE_PROJECT_NAME = "baseProjectTemplate.gradle";
        public const string GRADLE_LAUNCHER_NAME = "launcherTemplate.gradle";
        public const string GRADLE_MAIN_NAME = "mainTemplate.gradle";
        public const string STRING_VALUE_XML_NAME = "strings.xml";

        /// <summary>
        /// The two pairs in this group are whole "//" comment lines, so each can sit inside a
        /// Gradle file as a comment.
        /// </summary>
        public const string START_FLAG_GRADLE_IMPLEMENT = "// LANVOVAN_START_FLAG_GRADLE_IMPLEMENT";
        public const string END_FLAG_GRADLE_IMPLEMENT = "// LANVOVAN_END_FLAG_GRADLE_IMPLEMENT";
        public const string START_FLAG_GOOGLE_SERVICES = "// LANVOVAN_START_FLAG_GOOGLE_SERVICES";
        public const string END_FLAG_GOOGLE_SERVICES = "// LANVOVAN_END_FLAG_GOOGLE_SERVICES";

        //START
        public const string START_FLAG_MANIFEST_ACTIVITY = "        <!-- 自定义Activity -->";
        public const string START_FLAG_MANIFEST_ANDROID_9 = "        <!-- Android 9以上适配-->";
        public const string START_FLAG_MANIFEST_TOPON = "        <!-- TOPON 配置 -->";
        public const string START_FLAG_MANIFEST_MAX = "        <!-- MAX 配置 -->";
        public const string START_FLAG_ANDROID_MANIFEST = "        <!-- DORMEZO 配置 -->";
        public const string START_FLAG_GRADLE_DORMEZO_MAVEN = "//         <!-- DORMEZO MAVEN 配置 -->";
        //END
        public const string END_FLAG_COMMON_V2 = "//        <!-- END -->";
        
        /// <summary>
        /// Has no closing "&gt;", so it is a prefix of an opening application tag that carries
        /// attributes.
        /// </summary>
        public const string START_FLAG_APPLICATION = "<application";
        public const string END_FLAG_APPLICATION = "</application>";

        public const string END_FLAG_COMMON = "        <!-- END -->";
        
        /// <summary>
        /// Because ANDROID_FILE_PATH ends in "/", this gives
        /// "Assets/Plugins/Android/google-services.json".
        /// </summary>
        public static readonly string ANDROID_GOOGLE_SERVICES_PATH = Path.Combine(ANDROID_FILE_PATH, ANDROID_GOOGLE_SERVICES_NAME);
        public static readonly string MANIFEST_MAIN_IN_PROJECT_PATH = Path.Combine(ANDROID_FILE_PATH, MANIFEST_MAIN_NAME);

        public static readonly string GRADLE_PROJECT_IN_PROJECT_PATH = Path.Combine(ANDROID_FILE_PATH, GRADLE_PROJECT_NAME);
        public static readonly string GRADLE_LAUNCHER_IN_PROJECT_PATH = Path.Combine(ANDROID_FILE_PATH, GRADLE_LAUNCHER_NAME);
        public static readonly string GRADLE_MAIN_IN_PROJECT_PATH = Path.Combine(ANDROID_FILE_PATH, GRADLE_MAIN_NAME);

        
        /// <summary>
        /// Three-part combine: "Assets/Plugins/Android/res/values/strings.xml".
        /// </summary>
        public static readonly string STRING_VALUE_XML_PATH =
            Path.Combine(ANDROID_FILE_PATH, "res/values/", STRING_VALUE_XML_NAME);


        // pod file
        public const string IOS_FILE_PATH = "Assets/Plugins/iOS/";

        public const string POD_FILE_DEFAULT_NAME = "Podfile";

        /// <summary>
        /// Gives "Assets/Plugins/iOS/CopyFiles/Podfile".
        /// </summary>
        public static readonly string IOS_POD_FILE_PATH = Path.Combine(IOS_FILE_PATH, $"CopyFiles/", POD_FILE_DEFAULT_NAME);

        /// <summary>
        /// Each Podfile start flag is a prefix of its own end flag, for example "# pod implement"
        /// inside "# pod implement end", so a plain text search for a start flag also matches the
        /// end line.
        /// </summary>
        public const string START_FLAG_POD_IMPLEMENT = "# pod implement";
        public const string END_FLAG_POD_IMPLEMENT = "# pod implement end";

        public const string START_FLAG_POD_GIT = "# pod git";
        public const string END_FLAG_POD_GIT = "# pod git end";

        public const string START_FLAG_POD_DEFINITIONS = "# pod definition";
        public const string END_FLAG_POD_DEFINITIONS = "# pod definition end";
    }
}
