/*
 * Maps PedalSpan.BeatNumber, a long with fallback 0, for reading and writing. It uses the same
 * flags and casts as BeatDuration.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor_BeatNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_BeatNumber_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BeatNumber", "beatNumber", typeof(long), (long)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            // Each call re-casts o, so passing a PdfOffer here throws NullReferenceException
            // naming PdfOffer.
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            
            return input.BeatNumber;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            // val must arrive as a boxed long or as null. Null resets BeatNumber to 0.
            input.BeatNumber = (long)(val ?? (long)0);
            
        }
    }
}
