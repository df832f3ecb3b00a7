// Stand-in for UnityEngine.Application: the player's identity, folders, platform, log events, deep links, focus and quit.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Application
    {
        private static readonly object LogLock = new object();
        private static string _dataFolder;

        public static event Action<string> deepLinkActivated;

        public static event Action<bool> focusChanged;

        public static event Action quitting;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceivedThreaded;

        public static string identifier { get; private set; } = "com.example.app";

        public static string version { get; private set; } = "1.0.0";

        public static string absoluteURL { get; private set; } = "";

        public static bool isEditor => false;

        public static bool isPlaying => true;

        public static bool isFocused { get; private set; } = true;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only the Windows, macOS and Linux player values are ever reported here.
        /// </summary>
        public static RuntimePlatform platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static NetworkReachability internetReachability =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static string persistentDataPath => Folder("persistent");

        public static string temporaryCachePath => Folder("cache");

        public static string consoleLogPath => Path.Combine(DataFolder, "Player.log");

        private static string DataFolder => _dataFolder ??= Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), identifier);

        /// <summary>Set by the start before anything runs: the folder that holds the player's data, cache and log, and its identity.</summary>
        public static void Configure(string dataFolder, string identifier, string version)
        {
            _dataFolder = Path.GetFullPath(dataFolder);
            Application.identifier = identifier;
            Application.version = version;
            Directory.CreateDirectory(_dataFolder);
        }

        /// <summary>The operating system delivered a link to the app (raised on the main thread).</summary>
        public static void ActivateDeepLink(string url) => PlayerLoopRunner.Post(() =>
        {
            absoluteURL = url;
            deepLinkActivated?.Invoke(url);
        });

        /// <summary>The window gained or lost focus (raised on the main thread).</summary>
        public static void SetFocus(bool focused) => PlayerLoopRunner.Post(() =>
        {
            if (isFocused == focused)
            {
                return;
            }
            isFocused = focused;
            focusChanged?.Invoke(focused);
            PlayerLoopRunner.BroadcastFocus(focused);
        });

        public static void Quit() => PlayerLoopRunner.RequestQuit();

        public static void OpenURL(string url)
        {
            // Every call is logged here, which Unity's OpenURL does not do.
            Debug.Log("OpenURL " + url);
            try
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                }
                else
                {
                    Process.Start(RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "open" : "xdg-open", url);
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("OpenURL failed: " + e.Message);
            }
        }

        /// <summary>
        /// Every permission counts as granted here, and the matching request completes at once
        /// without a prompt, whereas Unity reports whether the user actually allowed the camera or
        /// microphone.
        /// </summary>
        public static bool HasUserAuthorization(UserAuthorization mode) => true;

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) => AsyncOperation.Completed();

        internal static void RaiseQuitting() => quitting?.Invoke();

        private static string Folder(string name)
        {
            var path = Path.Combine(DataFolder, name);
            Directory.CreateDirectory(path);
            return path;
        }

        internal static void Write(LogType type, string condition, string stackTrace)
        {
            string line = type == LogType.Log ? condition : type + ": " + condition;
            lock (LogLock)
            {
                Console.Out.WriteLine(line);
                if (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace))
                {
                    Console.Out.WriteLine(stackTrace);
                }
                try
                {
                    Directory.CreateDirectory(DataFolder);
                    File.AppendAllText(consoleLogPath, line + Environment.NewLine + (type == LogType.Exception ? stackTrace + Environment.NewLine : ""));
                }
                catch (IOException)
                {
                }
            }
            // Only the threaded log event exists here, whereas Unity also raises
            // logMessageReceived on the main thread.
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }
    }
}
