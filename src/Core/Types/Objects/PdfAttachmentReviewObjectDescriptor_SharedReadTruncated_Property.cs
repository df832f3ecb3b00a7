/*
 * Maps the boolean SharedReadTruncated of PdfAttachmentReview under "sharedReadTruncated", with
 * false passed to the base as its fallback. Unlike the review's Context, Log, Uuid and event
 * descriptors, it sets neither ignore flag nor IsInherited.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfAttachmentReviewObjectDescriptor_SharedReadTruncated_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_SharedReadTruncated_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SharedReadTruncated", "sharedReadTruncated", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.Editing.PdfAttachmentReview ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.Editing.PdfAttachmentReview)}");
            
            return input.SharedReadTruncated;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.Editing.PdfAttachmentReview ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.Editing.PdfAttachmentReview)}");
            // A null val is stored as false. A non-null val must be a boxed bool, because unboxing
            // a boxed int such as 1 throws InvalidCastException.
            input.SharedReadTruncated = (bool)(val ?? false);
            
        }
    }
}
