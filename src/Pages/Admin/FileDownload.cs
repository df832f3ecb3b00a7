/*
 * Writes bytes or text to disk. In smoke runs the file goes straight into a folder with no prompt;
 * otherwise a native save dialog supplies the path. The smoke folder is computed once, when the
 * type initializes. Byte saves go there whenever that folder is non-null. Text saves follow a
 * separate rule: they use a downloads subfolder of the smoke state directory whenever smoke state
 * exists.
 */
using System;
using System.IO;
using Crosstales.FB;
using UnityEngine;
using Lib;
using Veldetro.Core.Sitemap;

namespace Pages.Admin
{
    public static class FileDownload
    {
        private static readonly string? SmokeFolder = SmokeDownload.FolderPath(Application.identifier, Application.isEditor, Environment.GetCommandLineArgs(), TuneUnityApp.InferEnv().ToString().ToLowerInvariant(), Application.persistentDataPath, TuneUnityApp.SmokeState?.DirectoryPath);

        /// <summary>
        /// This is true if either target exists, so callers can check it before offering a save.
        /// </summary>
        public static bool CanSaveBytes => SmokeFolder != null || FileBrowser.Instance.canSaveFile;

        public static bool SaveBytes(string fileName, byte[] bytes, string contentType)
        {
            // Null or empty input, or no place to save, returns false before any encoding.
            if (bytes == null || bytes.Length == 0 || !CanSaveBytes) return false;
            // The bytes are encoded to base64 and decoded again in the other overload, so both
            // entry points share one writer.
            return SaveBytes(fileName, contentType, Convert.ToBase64String(bytes));
        }

        public static bool SaveBytes(string fileName, byte[] bytes) => SaveBytes(fileName, bytes, "application/octet-stream");

        public static bool SaveBytes(string fileName, string contentType, string bodyBase64)
        {
            // Path.GetFileName drops any directory part, so "x/y/song.mid" is written as song.mid
            // inside the folder. CreateDirectory creates the folder if it is missing. The dialog's
            // extension filter comes from the name: "song.wav" gives "wav".
            var filePath = SmokeFolder != null
                ? Path.Combine(Directory.CreateDirectory(SmokeFolder).FullName, Path.GetFileName(fileName))
                : FileBrowser.Instance.SaveFile("Save your music", "", fileName, Path.GetExtension(fileName).TrimStart('.'));
            // An empty or null path means no target was chosen, and nothing is written.
            if (string.IsNullOrEmpty(filePath)) return false;
            File.WriteAllBytes(filePath, Convert.FromBase64String(bodyBase64));
            return true;
        }

        public static bool SaveText(string fileName, string text)
        {
            // This ignores the byte-save smoke folder and writes under a downloads folder of the
            // smoke state directory.
            var filePath = TuneUnityApp.SmokeState is { } smoke
                ? Path.Combine(Directory.CreateDirectory(Path.Combine(smoke.DirectoryPath, "downloads")).FullName, Path.GetFileName(fileName))
                : FileBrowser.Instance.SaveFile("Save mascot config", "", fileName, "json");
            if (string.IsNullOrEmpty(filePath)) return false;
            File.WriteAllText(filePath, text);
            return true;
        }
    }
}
