/*
 * Builds the title, description, tag list and tracked page link for publishing a piano video, all
 * from one VideoCopyFacts record. Each builder reads only the facts, so they can be called in any
 * order, and each keeps its output within a fixed length limit: the title ends in an ellipsis, the
 * description is cut short, and tags that would overflow are skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

#nullable enable

namespace Veldetro.Core.WebPages.Videos
{
    public class VideoCopyTip
    {
        public double Seconds { get; set; }
        public string? Text { get; set; }
    }
    public class VideoCopyFacts
    {
        public string? PageId { get; set; }
        public string? Title { get; set; }
        public string? Preview { get; set; }
        public double DurationSeconds { get; set; }
        /// <summary>
        /// Worked out from PageId on each read, so changing PageId changes both the title shape and
        /// the link's campaign.
        /// </summary>
        public VideoFamily Family => VideoFamilies.FromPageId(PageId);
        public List<string> FingeringLines { get; set; } = new List<string>();
        public List<VideoCopyTip> Tips { get; set; } = new List<VideoCopyTip>();
        public List<string> Keywords { get; set; } = new List<string>();
    }
    public static class VideoCopy
    {
        public const int MaxTitleLength = 100;
        public const int MaxDescriptionLength = 5000;
        public const int MaxTagsLength = 500;
        public const string CategoryId = "27"; // Education

        public static string Title(VideoCopyFacts facts)
        {
            // For example, 93.6 seconds shows as "(94s)"; Math.Round's default rounding sends 92.5
            // to 92.
            var suffix = facts.Family == VideoFamily.Mp3
                ? string.Format("{0} – easy piano tutorial with sheet music ({1}s)", StripThingAppendix(facts.Title), (int)Math.Round(facts.DurationSeconds))
                : StripThingAppendix(facts.Title) + " on piano – notes, fingering, sound";
            if (suffix.Length > MaxTitleLength)
                return suffix.Substring(0, MaxTitleLength - 1).TrimEnd() + "…";
            return suffix;
        }

        static string StripThingAppendix(string? title)
        {
            var n = (title ?? "").IndexOf(" (", StringComparison.Ordinal);
            // Cuts at the first " (", so "Moonlight Sonata (Easy)" becomes "Moonlight Sonata"; a
            // title starting with " (" is kept whole.
            return n > 0 ? title!.Substring(0, n) : title!;
        }

        public static string PageUrl(VideoCopyFacts facts) => "https://calrotec.example/" + facts.PageId + "?utm_source=youtube&utm_medium=video&utm_campaign=" + VideoFamilies.Campaign(facts.Family);

        public static string Description(VideoCopyFacts facts)
        {
            var sb = new StringBuilder();
            // Preview must be set, since it is trimmed without a null check.
            sb.Append(facts.Preview!.Trim()).Append("\n\n");
            sb.Append("Play it yourself, free, in your browser: ").Append(PageUrl(facts)).Append("\n\n");
            foreach (var line in facts.FingeringLines)
                sb.Append(line).Append('\n');
            // The blank separator line is only added when something was listed above it.
            if (facts.FingeringLines.Count > 0)
                sb.Append('\n');
            foreach (var tip in facts.Tips.OrderBy(t => t.Seconds))
                sb.Append(Timestamp(tip.Seconds)).Append(' ').Append(tip.Text).Append('\n');
            if (facts.Tips.Count > 0)
                sb.Append('\n');
            sb.Append("Sound: Calrotec's built-in piano.\n");
            var s = sb.ToString();
            // A hard cut that can end mid-line.
            return s.Length > MaxDescriptionLength ? s.Substring(0, MaxDescriptionLength) : s;
        }

        public static string Timestamp(double seconds)
        {
            // Negative input counts as zero, and fractions are dropped: 59.9 gives "0:59", 75
            // gives "1:15", 3725 gives "1:02:05".
            var t = TimeSpan.FromSeconds(Math.Max(0, seconds));
            return t.TotalHours >= 1
                ? string.Format("{0}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds)
                : string.Format("{0}:{1:00}", t.Minutes, t.Seconds);
        }

        public static List<string> Tags(VideoCopyFacts facts)
        {
            var tags = new List<string>();
            void add(string tag)
            {
                tag = tag.Trim();
                if (tag.Length == 0 || tags.Any(t => t.Equals(tag, StringComparison.OrdinalIgnoreCase)))
                    return;
                // Counts each kept tag plus one separator, so an overflowing tag is skipped while
                // a shorter later one may still fit.
                if (tags.Sum(t => t.Length + 1) + tag.Length > MaxTagsLength)
                    return;
                tags.Add(tag);
            }
            foreach (var k in facts.Keywords)
                add(k);
            // The fixed tags come after the keywords, so a full budget drops them first.
            add("piano");
            add("calrotec");
            return tags;
        }

        /// <summary>A keyword line ending in ":" and a whole number loses that tail; any other line is only trimmed.</summary>
        public static string Keyword(string line)
        {
            // "scales: 12" gives "scales", and "time: 3/4" is kept whole; a colon in first
            // position also leaves the line whole.
            var i = line.LastIndexOf(':');
            if (i <= 0)
                return line.Trim();
            return int.TryParse(line.Substring(i + 1).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out _) ? line.Substring(0, i).Trim() : line.Trim();
        }
    }
}
