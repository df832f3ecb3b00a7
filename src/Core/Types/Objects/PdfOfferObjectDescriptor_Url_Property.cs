/*
 * Reads and writes PdfOffer.Url as a string. IsSettable is set and neither ignore flag is, as for
 * the other settable PdfOffer members.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_Url_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_Url_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Url", "url", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.Url;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // The setter stores whatever RequireReference returns for val under the name "Url",
            // not val cast with `as`.
            input.Url = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Url");
            
        }
    }
}
