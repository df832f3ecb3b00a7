/*
 * Declares the EventTags member of PdfAttachmentReview, typed Dictionary<string, object>, and
 * overrides only GetValue, which casts the object and returns the member.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfAttachmentReviewObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            // Sets the same three flags as EventProperties: both ignore flags and IsInherited, but
            // not IsSettable.
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.Editing.PdfAttachmentReview ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.Editing.PdfAttachmentReview)}");
            
            return input.EventTags;
        }
    }
}
