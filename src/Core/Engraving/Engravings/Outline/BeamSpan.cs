namespace Veldetro.Core.Engraving.Engravings.Outline
{
    /// <summary>
    /// One beam line of a chain: at a beam level (1 is the outer beam), from the chord at index
    /// Start to the chord at index End of the chain.
    /// </summary>
    internal class BeamSpan
    {
        public int Level { get; }
        public int Start { get; }
        public int End { get; }

        public BeamSpan(int level, int start, int end)
        {
            Level = level;
            Start = start;
            End = end;
        }
    }
}
