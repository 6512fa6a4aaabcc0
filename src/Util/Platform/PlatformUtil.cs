/*
 * Defines a fixed set of Platform objects, each wrapping a name string, and sets CURRENT to the
 * ANDROID instance. Platform does not override equality, so two instances built from the same name
 * are different objects.
 */
namespace Util.Platform
{
    public static class PlatformUtil
    {
        public static readonly Platform WINDOWS = new Platform("Windows");
        public static readonly Platform OSX     = new Platform("OSX");
        public static readonly Platform ANDROID = new Platform("Android");
        public static readonly Platform IOS     = new Platform("iOS");
        public static readonly Platform WEBGL   = new Platform("WebGL");
        public static readonly Platform LINUX   = new Platform("Linux");
        
        /// <summary>
        /// This is the same object as ANDROID, so a reference comparison with ANDROID is true.
        /// </summary>
        public static readonly Platform CURRENT = ANDROID;
    }
    
    public class Platform
    {
        public Platform(string platform)
        {
            value = platform;
        }
        
        public string value { get; }
    }
}
