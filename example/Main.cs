using System;
using System.IO;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Unity's part: the player's identity and data folder (<c>-dataFolder</c>, else the user's
    /// local data), the main thread's loop, the scene, then frames until the program quits. The
    /// program reads the rest of the command line itself.
    /// </summary>
    public static class Start
    {
        public static int Main(string[] args)
        {
            int at = Array.IndexOf(args, "-dataFolder");
            string data = at >= 0 && at + 1 < args.Length
                ? args[at + 1]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Calrotec", "tuneapp");
            Application.Configure(data, "example.tuneapp", "1.0.0");
            PlayerLoopRunner.Install();
            Scene.Build();
            PlayerLoopRunner.Run();
            return 0;
        }
    }
}
