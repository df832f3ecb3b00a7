/*
 * Exposes PedalSpan.DisplayText as a string through GetValue only, with both ignore flags and
 * IsInherited set.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor_DisplayText_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The final base argument is true, as for Staves and Number, even though no setter is
        /// overridden here.
        /// </summary>
        public PedalSpanObjectDescriptor_DisplayText_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DisplayText", "displayText", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.Songs.Scores.Spans.PedalSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.Songs.Scores.Spans.PedalSpan)}");
            
            return input.DisplayText;
        }
    }
}
