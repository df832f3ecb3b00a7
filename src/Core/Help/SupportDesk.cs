/*
 * Serves read-only views of contact submissions as support tickets. List returns the newest
 * submissions, Detail adds the linked install's details, and Log rebuilds one uploaded log file's
 * text from stored log entries. Detail and Log resolve the submission through Load, which throws
 * NotFoundZException for an unknown id. Tickets are shaped by ToTicket, and logs come back as
 * AdminSupportLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Help
{
    /// Support-desk reads over feedback the player chose to send, served under the /admin/ route.
    public static class SupportDesk
    {
        public const int MaxList = 100;
        public const int MaxLogLines = 5000;

        /// <summary>
        /// The id is URI-escaped, so characters such as '/' or spaces stay inside one path segment.
        /// </summary>
        public static string TicketPath(string ticketId) =>
            "/admin/support/" + Uri.EscapeDataString(ticketId);

        public static async Task<List<AdminSupportTicket>> List(IZContext context, int limit)
        {
            // Clamps the limit to 1..100, so 0 or a negative limit asks for one ticket and 500
            // asks for 100.
            var take = Math.Max(1, Math.Min(MaxList, limit));
            // Sorting by CreatedAt descending before limiting makes the page hold the newest
            // submissions.
            var all = await IZ.Core.Data.DataModelLoader.LoadDataModelsAsync(
                IZ.Core.Data.DataModelLoader.Limit(
                    IZ.Core.Data.DataModelLoader.SortDsc(
                        ZContexts.QueryFor<ContactSubmission>(context, null, DataModelTracking.Full),
                        (ContactSubmission s) => s.CreatedAt),
                    take),
                null);
            // No install is passed, so every install-derived field is null in list entries.
            return all.Select(s => ToTicket(s, null)).ToList();
        }

        public static async Task<AdminSupportTicket> Detail(IZContext context, string id)
        {
            var ticket = await Load(context, id);
            // The install query is skipped when the submission has no InstallId. A null result
            // leaves install null, and ToTicket then fills the install fields with null.
            var install = string.IsNullOrEmpty(ticket.InstallId)
                ? null
                : await IZ.Core.Data.DataModelLoader.LoadDataModelAsync(
                    IZ.Core.Data.DataModelLoader.Filter(
                        ZContexts.QueryFor<UserInstall>(context, null, DataModelTracking.Full),
                        (UserInstall i) => i.Id == ticket.InstallId),
                    null);
            return ToTicket(ticket, install);
        }

        /// The submitter's uploaded log file, looked up by the submission's own ClientId —
        /// no client-supplied lookup key.
        public static async Task<AdminSupportLog> Log(IZContext context, string id, string fileName)
        {
            var ticket = await Load(context, id);
            // The file name must exactly match one the submission recorded. Otherwise, or when
            // there is no ClientId, it reports not found before any log query runs.
            if (string.IsNullOrEmpty(ticket.ClientId)
                || !ticket.GetLogFiles().Contains(fileName))
            {
                throw new NotFoundZException(context,
                    "Ticket " + id + " names no log file " + fileName);
            }
            var clientId = ticket.ClientId;
            // Entries are ordered by LineNumber, and one row beyond MaxLogLines is fetched only to
            // detect truncation. With 5001 rows, 5000 are rendered and Truncated is true.
            var entries = await IZ.Core.Data.DataModelLoader.LoadDataModelsAsync(
                IZ.Core.Data.DataModelLoader.Limit(
                    IZ.Core.Data.DataModelLoader.SortAsc(
                        IZ.Core.Data.DataModelLoader.Filter(
                            ZContexts.QueryFor<LogEntry>(context, null, DataModelTracking.Full),
                            (LogEntry e) => e.ClientId == clientId && e.FileName == fileName),
                        (LogEntry e) => e.LineNumber),
                    MaxLogLines + 1),
                null);
            var text = new StringBuilder();
            foreach (var e in entries.Take(MaxLogLines))
            {
                // Each line holds an invariant-culture millisecond timestamp, the level and the
                // message. A non-empty exception follows on its own line, so Text can hold more
                // newlines than LineCount.
                text.Append(e.LoggedAt.ToString("yyyy-MM-dd HH:mm:ss.fff",
                        System.Globalization.CultureInfo.InvariantCulture))
                    .Append(' ').Append(e.Level).Append(' ').Append(e.Message).Append('\n');
                if (!string.IsNullOrEmpty(e.Exception))
                {
                    text.Append(e.Exception).Append('\n');
                }
            }
            return new AdminSupportLog
            {
                FileName = fileName,
                LineCount = Math.Min(entries.Count, MaxLogLines),
                Truncated = entries.Count > MaxLogLines,
                Text = text.ToString(),
            };
        }

        static async Task<ContactSubmission> Load(IZContext context, string id)
        {
            // An id that matches nothing throws instead of returning null, so callers use the
            // result directly.
            return (await IZ.Core.Data.DataModelLoader.LoadDataModelAsync(
                IZ.Core.Data.DataModelLoader.Filter(
                    ZContexts.QueryFor<ContactSubmission>(context, null, DataModelTracking.Full),
                    (ContactSubmission s) => s.Id == id),
                null)) ?? throw new NotFoundZException(context, "No support ticket " + id);
        }

        /// <summary>
        /// Splits the flag bits into TestTraffic and EmailSent booleans and formats the screen as
        /// width×height @ dpi, e.g. "1920×1080 @ 96 dpi". A null install leaves every install field
        /// null.
        /// </summary>
        public static AdminSupportTicket ToTicket(ContactSubmission s, UserInstall install) =>
            new AdminSupportTicket
            {
                Id = s.Id,
                CreatedAt = s.CreatedAt,
                Name = s.Name,
                Email = s.Email,
                Message = s.Message,
                UserId = s.UserId,
                ClientId = s.ClientId,
                InstallId = s.InstallId,
                TestTraffic = s.Flags.HasFlag(ContactSubmissionFlags.TestTraffic),
                EmailSent = s.Flags.HasFlag(ContactSubmissionFlags.EmailSent),
                UserAgent = s.UserAgent,
                Platform = s.Platform,
                AppVersion = s.AppVersion,
                BuildSha = s.BuildSha,
                Os = s.Os,
                DeviceModel = s.DeviceModel,
                AudioDevices = s.AudioDevices,
                MidiDevices = s.MidiDevices,
                LogFiles = s.GetLogFiles(),
                InstallName = install?.Name,
                InstallOs = install?.Os,
                InstallModel = install?.Model,
                InstallVersion = install?.Version,
                InstallScreen = install == null
                    ? null
                    : $"{install.ScreenWidth}×{install.ScreenHeight} @ {install.ScreenDpi} dpi"
            };
    }
}
