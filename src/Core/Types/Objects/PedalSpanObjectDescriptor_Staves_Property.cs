/*
 * Reads and writes PedalSpan.Staves as an optional string, with the final base argument true and
 * the settable and inherited flags set.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor_Staves_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Staves_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Staves", "staves", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            
            return input.Staves;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            // A null or non-string val, such as a List<ushort> meant for StaffIds, is stored as
            // null without an exception.
            input.Staves = val as string;
            
        }
    }
}
