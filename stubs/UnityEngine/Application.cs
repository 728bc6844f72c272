// Stand-in for part of the Unity engine: Application, Debug, SystemInfo, Screen, WWW and UnityException.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Unity's LogType also has Assert (1) and Exception (4).
    /// </summary>
    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Korean = 23,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34,
        ChineseSimplified = 40,
        ChineseTraditional = 41
    }

    public enum DeviceType
    {
        Desktop = 3
    }

    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// These three are fixed here; Unity reads them from the player settings.
        /// </summary>
        public static string identifier
        {
            get { return "com.standin.runner"; }
        }

        public static string productName
        {
            get { return "Runner"; }
        }

        public static string version
        {
            get { return "1.0"; }
        }

        public static int targetFrameRate { get; set; } = -1;

        // from the machine's culture
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Any zh culture gives ChineseSimplified and any language not listed gives
                // English; Unity reports the device's own language.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "zh": return SystemLanguage.ChineseSimplified;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    case "ko": return SystemLanguage.Korean;
                    default: return SystemLanguage.English;
                }
            }
        }

        // stand-in extra: UNITY_PERSISTENT_DATA_PATH, else PersistentData beside the program
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            // Nothing is opened here; the URL is only logged.
            Debug.Log("OpenURL: " + url);
        }

        internal static void RaiseLog(string condition, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, Environment.StackTrace, type);
            }
        }
    }

    public class Debug
    {
        public static void Log(object message)
        {
            Write("", message, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message, LogType.Error);
        }

        private static void Write(string prefix, object message, LogType type)
        {
            string text = message != null ? message.ToString() : "Null";
            Console.WriteLine(prefix + text);
            Application.RaiseLog(text, type);
        }
    }

    public class SystemInfo
    {
        public static string deviceModel
        {
            get { return "Stand-in PC"; }
        }

        public static DeviceType deviceType
        {
            get { return DeviceType.Desktop; }
        }

        public static string deviceUniqueIdentifier
        {
            get { return "00000000000000000000000000000000"; }
        }

        public static string operatingSystem
        {
            get { return "Stand-in OS"; }
        }

        public static bool supportsImageEffects
        {
            get { return true; }
        }
    }

    public class Screen
    {
        public static int width { get; private set; } = 1136;
        public static int height { get; private set; } = 640;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The size changes at once and fullscreen is ignored; Unity applies a new resolution
            // only when the current frame ends.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
