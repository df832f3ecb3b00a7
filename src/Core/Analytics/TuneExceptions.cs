using System.Text;
using System.Text.RegularExpressions;

namespace Veldetro.Core.Analytics
{
    // Fingerprint/summary helpers for reported errors. Each error gets a stable fingerprint so that repeats of
    // the same error can be deduplicated.
    //
    // Fingerprint = exception-type + normalized message tags + top non-logging frame. Two distinct errors that
    // normalize to the same fingerprint are intentionally treated as the same bug.
    public static class TuneExceptions
    {
        // Hard limit for the fingerprint string.
        public const int MaxFingerprintLength = 120;

        // Hard limit for the human-readable summary.
        public const int MaxSummaryLength = 200;

        // Log lines arrive as `"[ERR] [NET] message"`. This pulls the level prefix and the following filter-tag
        // tokens (`[TAG]`, optionally followed by `:`) off the message so the fingerprint carries those tags.
        private static readonly Regex LogPrefix = new(@"^\[(?:ERR|WRN|FTL)\](?<tags>(?: \[[A-Z0-9_-]+\])*):?\s*");

        // Frames belonging to the logging plumbing; the first frame outside these is the one the error is
        // attributed to.
        private static readonly string[] SkippedFramePrefixes =
        {
            "UnityEngine.Debug",
            "UnityEngine.Logger",
            "IZ.Logging",
            "IZ.Core.Observability.Logging",
            "Serilog.",
        };

        // Build the deduping fingerprint from a raw log title and stack trace.
        public static string Fingerprint(string message, string stackTrace)
        {
            // A null message becomes empty here, so the prefix fails to match, the tags group is
            // empty, and ExceptionType(null) yields "Unknown".
            var prefixMatch = LogPrefix.Match(message ?? "");
            var exceptionType = prefixMatch.Success
                ? ExceptionType(message.Substring(prefixMatch.Length))
                : ExceptionType(message);
            // Trim drops the space before the first tag. Tags go through Normalize too, so digits
            // in a tag collapse to '#'.
            var tags = prefixMatch.Groups["tags"].Value.Trim();
            if (tags.Length > 0)
            {
                exceptionType = Normalize(tags) + " " + exceptionType;
            }

            var topFrame = TopFrame(stackTrace);
            // The type comes first and Cap cuts from the end, so the frame part is what gets
            // truncated on long fingerprints. With no frame, the fingerprint has no '@'.
            return Cap(string.IsNullOrWhiteSpace(topFrame) ? exceptionType : exceptionType + "@" + topFrame, MaxFingerprintLength);
        }

        // Build the short, human-readable summary. Collapse digits to '#', replace quoted strings with quotes
        // wrapping '*', trim to ≤200 chars, and leave the rest of the message intact.
        public static string Summarize(string message)
        {
            return Cap(Normalize(message ?? ""), MaxSummaryLength);
        }

        // The normalized text before the first colon, when it is at most 64 chars long; otherwise the whole
        // normalized message. Falls back to "Unknown" when the message is empty.
        private static string ExceptionType(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return "Unknown";
            }

            var colon = message.IndexOf(':');
            // No colon, or a colon at index 0, means there is no usable head, so the whole
            // normalized message stands in as the type.
            if (colon <= 0)
            {
                return Normalize(message);
            }

            var head = message.Substring(0, colon);
            var normalized = Normalize(head);
            // A head longer than 64 chars is treated as prose rather than a type name, e.g. a long
            // sentence that happens to contain a colon, so the whole message is used.
            if (normalized.Length <= 0 || normalized.Length > 64)
            {
                return Normalize(message);
            }

            return normalized;
        }

        // Pull the first stack frame not matching a logging prefix. Strips the trailing " (...)" part so the same
        // method dedupes across rebuilds where the file path and line number shift around.
        private static string TopFrame(string stackTrace)
        {
            if (string.IsNullOrWhiteSpace(stackTrace))
            {
                return "";
            }

            foreach (var rawLine in stackTrace.Split('\n'))
            {
                var line = rawLine.Trim();
                if (line.Length <= 0)
                {
                    continue;
                }

                // The first " (" cuts off both a parameter list and a trailing "(at file:line)".
                // For example, "Foo.Bar:Baz (String s) (at Assets/X.cs:42)" becomes "Foo.Bar:Baz".
                // A paren at index 0 is left uncut.
                var paren = line.IndexOf(" (", System.StringComparison.Ordinal);
                var callSite = paren > 0 ? line.Substring(0, paren) : line;
                callSite = callSite.StartsWith("at ", System.StringComparison.Ordinal)
                    ? callSite.Substring(3)
                    : callSite;

                // Prefixes are matched after "at " is removed, so both Unity-style and .NET-style
                // frame lines are recognised.
                if (isLoggingFrame(callSite))
                {
                    continue;
                }

                return callSite.Trim();
            }

            // Every frame was empty or logging plumbing, so the fingerprint falls back to the type
            // alone.
            return "";
        }

        private static System.Boolean isLoggingFrame(string callSite)
        {
            foreach (var prefix in SkippedFramePrefixes)
            {
                if (callSite.StartsWith(prefix, System.StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        // Turn newlines and tabs into spaces, collapse runs of digits to '#' and replace every full quoted
        // string with the quote chars wrapping '*'.
        private static string Normalize(string text)
        {
            var sb = new StringBuilder(text.Length);
            var inDigits = false;

            for (var i = 0; i < text.Length; ++i)
            {
                var c = text[i];
                if (c == '\'' || c == '"')
                {
                    // Only a matching closing quote counts. An unmatched quote falls through and
                    // is kept as a literal character. Everything between the pair is dropped,
                    // digits included: "Key 'a1' 42" becomes "Key '*' #".
                    var endQuote = text.IndexOf(c, i + 1);
                    if (endQuote > i)
                    {
                        sb.Append(c).Append('*').Append(c);
                        // Reset so that digits right after a quoted span start a new '#'.
                        inDigits = false;
                        i = endQuote;
                        continue;
                    }
                }

                if (char.IsDigit(c))
                {
                    if (!inDigits)
                    {
                        sb.Append('#');
                        inDigits = true;
                    }
                    continue;
                }

                inDigits = false;
                // Each control char maps to one space and runs are not collapsed, so "\r\n"
                // becomes two spaces.
                sb.Append(c switch
                {
                    '\n' or '\r' or '\t' => ' ',
                    _ => c,
                });
            }

            // Trim runs after mapping, so leading and trailing newlines and tabs disappear too.
            return sb.ToString().Trim();
        }

        private static string Cap(string value, int max)
        {
            return value.Length <= max ? value : value.Substring(0, max);
        }
    }
}
