/*
 * Maps PdfOffer.ProductId, an optional string, for the type map. Both accessors start by casting
 * the target object to PdfOffer.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_ProductId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_ProductId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ProductId", "productId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.ProductId;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // As with DesignId, a null or non-string val is stored as null without an exception,
            // while an empty string is kept as it is.
            input.ProductId = val as string;
            
        }
    }
}
