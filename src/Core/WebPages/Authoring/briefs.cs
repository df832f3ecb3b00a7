using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>One keyword row: phrase, volume, keyword difficulty, cluster.</summary>
    public class BriefKeyword
    {
        public string Keyword { get; set; }
        public int Volume { get; set; }
        public int Kd { get; set; }
        public string Cluster { get; set; }

        /// <summary>
        /// The `_keywords.txt` line this row becomes ("phrase:volume").
        /// </summary>
        public string KeywordsLine => Volume > 0 ? Keyword + ":" + Volume : Keyword;

        /// <summary>
        /// Keyword difficulty is printed with a "kd" prefix, e.g. "&lt;piano chords 1200 kd35
        /// /&gt;".
        /// </summary>
        public override string ToString() => $"<{Keyword} {Volume} kd{Kd} />";
    }

    /// <summary>
    /// A checkable fact from the live page or code the brief was built from.
    /// </summary>
    public class BriefFact
    {
        public string Text { get; set; }

        /// <summary>Which file or function it was verified against.</summary>
        public string Source { get; set; }

        /// <summary>
        /// Source comes first so log lines group by the file or function checked.
        /// </summary>
        public override string ToString() => "<" + Source + ": " + Text + " />";
    }

    /// <summary>One note in the brief's log.</summary>
    public class BriefNote
    {
        /// <summary>When it was filed.</summary>
        public string At { get; set; }

        /// <summary>Who filed it.</summary>
        public string By { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// At is a plain string and is printed as stored, with no date parsing.
        /// </summary>
        public override string ToString() => "<" + At + " " + By + ": " + Text + " />";
    }

    /// <summary>
    /// The article brief was malformed or could not be saved.
    /// </summary>
    public class PageBriefException : System.Exception
    {
        public PageBriefException(string message) : base(message) { }
    }
}
