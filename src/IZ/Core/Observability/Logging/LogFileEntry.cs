/*
 * Parses uploaded log text in two steps. LoadFromFileContents keeps each non-blank line as a
 * partial entry, and ToLogEntries later stamps copies with the client, file and user. A line that
 * is not a JSON object aborts the whole load, so no partly parsed file is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace IZ.Core.Observability.Logging
{
    /// <summary>
    /// The lines of an uploaded log file (one JSON event a line, as the client's file sink writes
    /// them), parsed before they are stored as <see cref="LogEntry"/> rows.
    /// </summary>
    public class LogFileEntry
    {
        /// <summary>
        /// Parsed lines in file order, without ClientId, FileName or UserId.
        /// </summary>
        readonly List<LogEntry> _lines = new List<LogEntry>();

        public static LogFileEntry LoadFromFileContents(IZContext context, string contents)
        {
            var file = new LogFileEntry();
            // Null gives an empty file. Blank lines are dropped before numbering, so i counts only
            // the kept lines: in "a\n\nb", b gets line number 1.
            var lines = (contents ?? "").Split('\n').Where(l => !string.IsNullOrWhiteSpace(l)).ToList();
            for (var i = 0; i < lines.Count; i++)
            {
                try
                {
                    file._lines.Add(ParseLine(lines[i], i));
                }
                catch (JsonException e)
                {
                    // Parse errors and the not-an-object check both arrive as JsonException.
                    throw new ParameterZException(context, $"Log line {i} is not a log event: {e.Message}");
                }
            }
            return file;
        }

        static LogEntry ParseLine(string line, int lineNumber)
        {
            // The document is disposed when the method returns, which is why Properties is copied
            // out as raw text.
            using var doc = JsonDocument.Parse(line);
            var root = doc.RootElement;
            if (root.ValueKind != JsonValueKind.Object) throw new JsonException("not an object");
            // Missing or non-string fields stay null, except that Level defaults to Information
            // and Message falls back to the unrendered template.
            var entry = new LogEntry
            {
                LineNumber = lineNumber,
                Level = Text(root, "Level") ?? "Information",
                Message = Text(root, "RenderedMessage") ?? Text(root, "MessageTemplate"),
                Exception = Text(root, "Exception"),
                Properties = root.TryGetProperty("Properties", out var props) ? props.GetRawText() : null,
                ByteSize = (ulong)Encoding.UTF8.GetByteCount(line),
            };
            var at = Text(root, "Timestamp");
            // A missing or unparsable timestamp leaves LoggedAt at default(DateTime); a parsed one
            // is converted to UTC using its offset.
            if (at != null && DateTimeOffset.TryParse(at, CultureInfo.InvariantCulture, DateTimeStyles.None, out var stamp))
                entry.LoggedAt = stamp.UtcDateTime;
            return entry;
        }

        static string Text(JsonElement root, string name) =>
            root.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;

        /// <summary>
        /// Builds new entries on each call, so the stored lines are never changed.
        /// </summary>
        public List<LogEntry> ToLogEntries(string fileName, string clientId, string userId) =>
            _lines.Select(l => new LogEntry
            {
                ClientId = clientId,
                FileName = fileName,
                UserId = userId,
                LineNumber = l.LineNumber,
                Level = l.Level,
                Message = l.Message,
                Exception = l.Exception,
                Properties = l.Properties,
                ByteSize = l.ByteSize,
                LoggedAt = l.LoggedAt,
            }).ToList();
    }
}
