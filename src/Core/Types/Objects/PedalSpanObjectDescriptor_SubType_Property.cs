/*
 * Reads and writes PedalSpan.SubType as a uint. The base receives (uint)0, the same default the
 * setter falls back to.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor_SubType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_SubType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SubType", "subType", typeof(uint), (uint)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            
            return input.SubType;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            // Null becomes 0. Any other val must be a boxed uint, so a boxed int 2 throws
            // InvalidCastException during unboxing.
            input.SubType = (uint)(val ?? (uint)0);
            
        }
    }
}
