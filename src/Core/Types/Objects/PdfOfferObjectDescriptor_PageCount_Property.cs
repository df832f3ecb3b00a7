/*
 * Reads and writes the nullable int PdfOffer.PageCount. The getter returns null or a boxed int,
 * and the final base argument is true.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_PageCount_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_PageCount_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PageCount", "pageCount", typeof(int?), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.PageCount;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // `as int?` keeps a boxed int and turns anything else into null, so a boxed long 12
            // clears PageCount instead of storing 12.
            input.PageCount = val as int?;
            
        }
    }
}
