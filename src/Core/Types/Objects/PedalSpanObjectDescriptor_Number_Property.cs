/*
 * Reads and writes the nullable uint PedalSpan.Number. The getter yields null or a boxed uint.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor_Number_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Number_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Number", "number", typeof(uint?), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            
            return input.Number;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            // `as uint?` keeps only a boxed uint. A boxed int 3 or long 3 is stored as null rather
            // than 3, and null clears the number.
            input.Number = val as uint?;
            
        }
    }
}
