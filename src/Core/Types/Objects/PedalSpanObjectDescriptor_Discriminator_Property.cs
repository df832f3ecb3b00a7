/*
 * Reads and writes PedalSpan.Discriminator as a string, registered as settable and inherited with
 * the final base argument false.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor_Discriminator_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Discriminator_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Discriminator", "discriminator", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            // A null o fails while the message is being built, because o.GetType() throws before
            // the intended exception is created.
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            
            return input.Discriminator;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            // Unlike Staves, which stores val as string, this passes val and the name
            // "Discriminator" to RequireReference and stores the result.
            input.Discriminator = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Discriminator");
            
        }
    }
}
