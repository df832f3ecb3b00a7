// Stand-in for Crosstales.FB.FileBrowser: open/save file dialogs shown with zenity where the desktop has it; elsewhere a file to open is asked for on standard input.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace Crosstales.FB
{
    public class FileBrowser
    {
        private static FileBrowser _instance;
        private readonly Lazy<string> _dialog = new Lazy<string>(FindDialog);

        public static FileBrowser Instance => _instance ??= new FileBrowser();

        public OpenFilesCompleteEvent OnOpenFilesCompleted { get; } = new OpenFilesCompleteEvent();

        public bool canOpenFile => true;

        public bool canSaveFile => _dialog.Value != null;

        public string CurrentOpenSingleFile { get; private set; }

        public byte[] CurrentOpenSingleFileData { get; private set; }

        public string OpenSingleFile(string title, string directory, string defaultName, params string[] extensions)
        {
            var path = Open(title, directory, defaultName, extensions);
            Remember(path);
            return path ?? "";
        }

        public void OpenSingleFileAsync(string title, string directory, string defaultName, params string[] extensions)
        {
            Task.Run(() => Open(title, directory, defaultName, extensions)).ContinueWith(t =>
            {
                var path = t.IsCompletedSuccessfully ? t.Result : null;
                PlayerLoopRunner.Post(() =>
                {
                    Remember(path);
                    OnOpenFilesCompleted.Invoke(path != null, path ?? "", "");
                });
            });
        }

        public string SaveFile(string title, string directory, string defaultName, params string[] extensions) =>
            Run(Arguments(title, directory, defaultName, extensions, true)) ?? "";

        private string Open(string title, string directory, string defaultName, string[] extensions)
        {
            if (_dialog.Value != null)
            {
                return Run(Arguments(title, directory, defaultName, extensions, false));
            }
            Console.WriteLine($"{title} ({string.Join(", ", extensions ?? Array.Empty<string>())}): type the file's path and Enter; an empty line cancels");
            var line = Console.In.ReadLine()?.Trim();
            return string.IsNullOrEmpty(line) ? null : line;
        }

        private void Remember(string path)
        {
            CurrentOpenSingleFile = path ?? "";
            CurrentOpenSingleFileData = path != null && File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        private static string[] Arguments(string title, string directory, string defaultName, string[] extensions, bool save)
        {
            var args = new[] { "--file-selection", "--title=" + title }.ToList();
            if (save)
            {
                args.Add("--save");
                args.Add("--confirm-overwrite");
            }
            var start = string.IsNullOrEmpty(directory) ? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) : directory;
            args.Add("--filename=" + Path.Combine(start, defaultName ?? ""));
            var patterns = (extensions ?? Array.Empty<string>()).Where(e => !string.IsNullOrEmpty(e) && e != "*").Select(e => "*." + e.TrimStart('.')).ToArray();
            if (patterns.Length > 0)
            {
                args.Add("--file-filter=" + string.Join(" ", patterns));
            }
            return args.ToArray();
        }

        private string Run(string[] args)
        {
            if (_dialog.Value == null)
            {
                return null;
            }
            var start = new ProcessStartInfo(_dialog.Value) { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (var a in args)
            {
                start.ArgumentList.Add(a);
            }
            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEnd().Trim();
            process.WaitForExit();
            return process.ExitCode == 0 && output.Length > 0 ? output : null;
        }

        private static string FindDialog()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WAYLAND_DISPLAY")))
            {
                return null;
            }
            return (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator)
                .Select(dir => Path.Combine(dir, "zenity"))
                .FirstOrDefault(File.Exists);
        }
    }

    public class OpenFilesCompleteEvent : UnityEvent<bool, string, string>
    {
    }
}
