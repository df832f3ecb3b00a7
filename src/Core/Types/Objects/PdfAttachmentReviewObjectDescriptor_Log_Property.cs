/*
 * Describes the Log member of PdfAttachmentReview, declared as IZLogger. The single GetValue
 * override casts its argument and returns the logger.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfAttachmentReviewObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            // The cast uses `as`, so a wrong type becomes null and the throw expression fires with
            // the runtime type in its message.
            var input = o as Veldetro.Core.WebPages.Editing.PdfAttachmentReview ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.Editing.PdfAttachmentReview)}");
            
            return input.Log;
        }
    }
}
