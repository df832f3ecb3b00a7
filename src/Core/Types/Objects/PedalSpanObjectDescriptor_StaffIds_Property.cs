/*
 * Reads and writes PedalSpan.StaffIds, a List<ushort>, under "staffIds", marked settable and
 * inherited.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor_StaffIds_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_StaffIds_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "StaffIds", "staffIds", typeof(System.Collections.Generic.List<ushort>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            // The cast to PedalSpan comes first, so a wrong target fails before StaffIds is
            // touched.
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            
            return input.StaffIds;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            // The value is routed through RequireReference with the element type fixed as ushort,
            // the same list type given to the base constructor, together with the name "StaffIds".
            input.StaffIds = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<ushort>>(val, "StaffIds");
            
        }
    }
}
