namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// One measured keyword: its search volume and difficulty, the page it is assigned to, and the
    /// cluster it was grouped under.
    /// </summary>
    public class KeywordCandidate
    {
        /// <summary>
        /// The reserved <see cref="Cluster"/> value for a keyword that must not be used as a page keyword.
        /// </summary>
        public const string ExcludedCluster = "excluded";

        public string Keyword { get; set; }

        public int Volume { get; set; }

        public int Difficulty { get; set; }

        public string AssignedPage { get; set; }

        public string Cluster { get; set; }

        /// <summary>True when <see cref="Cluster"/> is <see cref="ExcludedCluster"/>.</summary>
        public bool IsExcluded => IsExcludedCluster(Cluster);

        /// <summary>Whether <paramref name="cluster"/> is <see cref="ExcludedCluster"/>.</summary>
        public static bool IsExcludedCluster(string cluster) => cluster == ExcludedCluster;

        /// <summary>
        /// Example: volume 900 and difficulty 35 print as "&lt;chords in c major 900 KD35 /&gt;".
        /// </summary>
        public override string ToString() => $"<{Keyword} {Volume} KD{Difficulty} />";
    }
}
