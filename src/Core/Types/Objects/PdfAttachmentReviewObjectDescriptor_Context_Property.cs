/*
 * Reads and writes the Context of a PdfAttachmentReview for the type map, declared as IZContext
 * under the names "Context" and "context". GetValue and SetValue each cast their target to
 * PdfAttachmentReview first.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfAttachmentReviewObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            // When o is null, o.GetType() inside the message throws NullReferenceException before
            // the custom exception is built.
            var input = o as Veldetro.Core.WebPages.Editing.PdfAttachmentReview ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.Editing.PdfAttachmentReview)}");
            
            return input.Context;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.Editing.PdfAttachmentReview ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.Editing.PdfAttachmentReview)}");
            // The setter stores whatever RequireReference returns for val, and passes the property
            // name along with it.
            input.Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
            
        }
    }
}
