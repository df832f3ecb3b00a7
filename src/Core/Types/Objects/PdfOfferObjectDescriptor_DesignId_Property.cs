/*
 * Reads and writes the optional string PdfOffer.DesignId. The last base argument is true, as for
 * the other descriptors here whose setters accept null.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_DesignId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_DesignId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DesignId", "designId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.DesignId;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // The `as` cast never throws. Null stays null, and a non-string val such as a boxed 7
            // is stored as null too.
            input.DesignId = val as string;
            
        }
    }
}
