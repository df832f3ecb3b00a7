/*
 * Reads and writes PdfOffer.SectionId as a string, registered with the final base argument false,
 * the same as Title, Url and ActionId.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_SectionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_SectionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SectionId", "sectionId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.SectionId;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // The value passes through RequireReference with the name "SectionId". The optional
            // ids, such as ProductId, use `as` instead.
            input.SectionId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "SectionId");
            
        }
    }
}
