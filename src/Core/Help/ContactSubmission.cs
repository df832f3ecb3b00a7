/*
 * Stores a contact message with its sender, linked install and user, and device diagnostics in the
 * ContactSubmissions table. ApplyDiagnostics copies diagnostics from a ContactModel and uses Bound
 * to trim each value and cut it to its column's MaxLength. It also filters log file names into one
 * newline-joined column, which GetLogFiles splits back into a list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Help
{
    [Table("ContactSubmissions")]
    public class ContactSubmission
        : ModelId, IMightBeOwned, ICreatedAt
    {
        public Task<UserInstall> GetInstall()
        {
            return ResolveLocalId<UserInstall>("Install").Required();
        }

        public UserInstall Install { get; set; }

        public const int MaxLogFiles = 8;
        public const int MaxLogFileNameLength = 120;

        /// <summary>
        /// Both ends are anchored, so the whole name must start with a letter or digit and use only
        /// letters, digits, dot, underscore or hyphen. "app.log" passes; ".env" and "a/b" fail.
        /// </summary>
        static readonly Regex LogFileName = new Regex(@"\A[A-Za-z0-9][A-Za-z0-9._-]*\z");

        [MaxLength(64)]
        public string Name { get; set; }

        [MaxLength(128)]
        public string Email { get; set; }

        [MaxLength(5000)]
        public string Message { get; set; }

        [MaxLength(128)]
        public string ClientId { get; set; }


        [MaxLength(48)]
        [ForeignKey(nameof(Install))]
        public string InstallId { get; set; }

        [OutputIgnore]
        public TuneUser User { get; set; }

        [ForeignKey(nameof(User))]
        [MaxLength(255)]
        public string UserId { get; set; }

        [MaxLength(512)]
        public string UserAgent { get; set; }

        [MaxLength(32)]
        public string Platform { get; set; }

        [MaxLength(64)]
        public string AppVersion { get; set; }

        [MaxLength(64)]
        public string BuildSha { get; set; }

        [MaxLength(128)]
        public string Os { get; set; }

        [MaxLength(128)]
        public string DeviceModel { get; set; }

        [MaxLength(512)]
        public string AudioDevices { get; set; }

        [MaxLength(512)]
        public string MidiDevices { get; set; }

        [MaxLength(1024)]
        public string LogFileNames { get; set; }

        [OutputIgnore]
        [InputIgnore]
        public ContactSubmissionFlags Flags { get; set; }

        public DateTime CreatedAt { get; set; }

        public List<string> GetLogFiles()
        {
            if (string.IsNullOrEmpty(LogFileNames))
            {
                return new List<string>();
            }
            // Empty segments are dropped, so "a.log\n\nb.log" yields two names.
            return LogFileNames.Split('\n').Where(n => n.Length > 0).ToList();
        }

        public void ApplyDiagnostics(ContactModel model, string userAgent, string buildSha)
        {
            UserAgent = Bound(userAgent, 512);
            Platform = Bound(model.Platform, 32);
            AppVersion = Bound(model.AppVersion, 64);
            BuildSha = Bound(buildSha, 64);
            Os = Bound(model.Os, 128);
            DeviceModel = Bound(model.DeviceModel, 128);
            AudioDevices = Bound(model.AudioDevices, 512);
            MidiDevices = Bound(model.MidiDevices, 512);
            // Blank entries drop out, over-long or pattern-failing names are skipped, exact
            // duplicates collapse and only the first eight stay. The pattern forbids newlines, so
            // joining on \n splits back cleanly.
            var kept = (model.LogFiles ?? new List<string>())
                .Select(f => f?.Trim() ?? "")
                .Where(f => f.Length > 0 && f.Length <= MaxLogFileNameLength
                    && LogFileName.IsMatch(f))
                .Distinct(StringComparer.Ordinal)
                .Take(MaxLogFiles)
                .ToList();
            // Stores null when nothing survives. Eight 120-character names plus 7 separators make
            // 967 characters, within the 1024 MaxLength.
            LogFileNames = kept.Count == 0 ? null : string.Join("\n", kept);
        }

        /// <summary>
        /// Trims first, maps empty or whitespace-only input to null and cuts longer text to max
        /// characters, e.g. Bound("  abcdef ", 4) gives "abcd".
        /// </summary>
        public static string Bound(string value, int max)
        {
            var v = value?.Trim();
            if (string.IsNullOrEmpty(v))
            {
                return null;
            }
            return v.Length <= max ? v : v[..max];
        }

    }
}
