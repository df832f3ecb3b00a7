/*
 * Reads and writes PedalSpan.BeatDuration as a long. It is declared with a fallback of (long)0 and
 * marked both settable and inherited.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor_BeatDuration_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_BeatDuration_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BeatDuration", "beatDuration", typeof(long), (long)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            
            return input.BeatDuration;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            // Null stores 0. A boxed int such as 480 is not a boxed long, so the unboxing cast
            // throws InvalidCastException instead of widening.
            input.BeatDuration = (long)(val ?? (long)0);
            
        }
    }
}
