// Stand-in for Unity's static services: Debug (console plus Application.logMessageReceived),
// Application, Time (virtual, advanced by Engine.RunFrame), Screen and Input (touches that the host
// hands in through Engine.touches).
using System;
using System.IO;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Plain logs and warnings pass an empty stack trace to the log events. Unity's default
            // settings fill one in for script code.
            Write(LogType.Log, Text(message), "");
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, Text(message), "");
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            LogWarning(string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, Text(message), Environment.StackTrace);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        static void Write(LogType type, string condition, string stackTrace)
        {
            Console.WriteLine(type == LogType.Log ? condition : type + ": " + condition);
            Application.Raise(condition, stackTrace, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        /// <summary>
        /// Both events fire at once on the calling thread, the threaded one first. Unity raises
        /// logMessageReceived only on the main thread.
        /// </summary>
        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            var threaded = logMessageReceivedThreaded;
            if (threaded != null)
                threaded(condition, stackTrace, type);
            var handler = logMessageReceived;
            if (handler != null)
                handler(condition, stackTrace, type);
        }

        internal static void ClearLogHandlers()
        {
            logMessageReceived = null;
            logMessageReceivedThreaded = null;
        }

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Engine.persistentDataPath);
                return Engine.persistentDataPath;
            }
        }

        /// <summary>A folder inside persistentDataPath, so each host's files stay together.</summary>
        public static string temporaryCachePath
        {
            get
            {
                var path = Path.Combine(Engine.persistentDataPath, "TemporaryCache");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        // Frames are run by the host, so the rate is only kept.
        public static int targetFrameRate { get; set; }

        // There is no browser: the URL is only logged.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Time
    {
        static double s_Time;

        public static float time
        {
            get { return (float)s_Time; }
        }

        public static float deltaTime { get; private set; }

        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            s_Time += seconds;
            deltaTime = seconds;
            frameCount++;
        }

        internal static void Reset()
        {
            s_Time = 0;
            deltaTime = 0;
            frameCount = 0;
        }
    }

    /// <summary>A phone screen of the game's design size (750 x 1334).</summary>
    public static class Screen
    {
        public static int width { get; private set; } = 750;

        public static int height { get; private set; } = 1334;

        public static Resolution currentResolution
        {
            // Always the design size, even after SetResolution. Unity reports the display's actual
            // resolution.
            get { return new Resolution { width = 750, height = 1334 }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The new size applies at once here. Unity applies a resolution change at the end of
            // the current frame.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static int touchCount
        {
            get { return Engine.touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return Engine.touches[index];
        }
    }
}
