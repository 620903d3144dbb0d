// Stand-in for Unity's device and platform facts: Application, SystemInfo, Screen, Input, with plain values.
using System;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability { ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage { English = 10, ChineseSimplified = 40 }

    public static class Application
    {
        private static string sPersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");

        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string identifier => "com.fendavio.game";
        public static string version => "1.0.0";
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        // Settable so that tests and the host can choose the folder; created on demand.
        public static string persistentDataPath
        {
            // Unity's persistentDataPath is read-only; here a setter exists, and the getter
            // creates the folder on each read.
            get { Directory.CreateDirectory(sPersistentDataPath); return sPersistentDataPath; }
            set => sPersistentDataPath = value;
        }

        public static string lastOpenedURL { get; private set; }

        public static void OpenURL(string url) { lastOpenedURL = url; Debug.Log("[Application] OpenURL " + url); }

        public static void Quit()
        {
            // Only logs; Unity's Quit shuts the running player down.
            Debug.Log("[Application] Quit");
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Stand-in Device";
        public static string deviceUniqueIdentifier => "00000000-0000-0000-0000-000000000000";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static Rect safeArea => new Rect(0f, 0f, width, height);
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
    }
}
