namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>One claim about a track's sound, with the line it was read from.</summary>
    public class Fact
    {
        public FactKind Kind { get; set; }
        public string Value { get; set; }
        public string Display { get; set; }
        public int Line { get; set; }

        /// <summary>
        /// Padded columns, the kind to 6 characters and the line number to 3, keep the listed facts
        /// aligned.
        /// </summary>
        public override string ToString() => $"{Kind.ToString().ToLowerInvariant(),-6} L{Line,-3} {Display}";
    }
}
