namespace Veldetro.Core.Engraving.Engravings.Outline
{
    /// <summary>
    /// A <see cref="BeamSpan" /> placed in its <see cref="BeamFrame" />.
    /// </summary>
    internal class BeamSpanFrame
    {
        public BeamSpan Span { get; }
        public int Level => Span.Level;

        public BeamSpanFrame(BeamSpan span)
        {
            Span = span;
        }
    }
}
