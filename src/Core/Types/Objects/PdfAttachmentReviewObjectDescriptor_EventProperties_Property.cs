/*
 * Gives access to a PdfAttachmentReview's EventProperties, declared as Dictionary<string, object>.
 * This class overrides GetValue only, and it casts the target before returning the member.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfAttachmentReviewObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            // Any object other than a PdfAttachmentReview, a PdfOffer for example, throws
            // NullReferenceException with a message naming that runtime type.
            var input = o as Veldetro.Core.WebPages.Editing.PdfAttachmentReview ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.Editing.PdfAttachmentReview)}");
            
            return input.EventProperties;
        }
    }
}
