/*
 * Exposes PdfOffer.IsFree as a bool with a fallback of false. Only GetValue is overridden.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_IsFree_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_IsFree_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IsFree", "isFree", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            // IsFree sets both ignore flags and, unlike most PdfOffer descriptors, not IsSettable.
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.IsFree;
        }
    }
}
