namespace Veldetro.Core.Text
{
    /// <summary>
    /// One step of an edit script: an item kept (both indexes), removed (left index) or added
    /// (right index).
    /// </summary>
    public class SequenceEdit
    {
        public SequenceEditKind Kind { get; set; }
        public int? Left { get; set; }
        public int? Right { get; set; }

        public override string ToString() => $"{Kind} {Left}/{Right}";
    }
}
