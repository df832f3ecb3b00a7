/*
 * Exposes PdfOffer.SignupDescription as a string through GetValue alone, with both ignore flags
 * set and no IsSettable.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_SignupDescription_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_SignupDescription_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SignupDescription", "signupDescription", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            // A target that isn't a PdfOffer throws NullReferenceException naming its runtime type
            // before the member is read.
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.SignupDescription;
        }
    }
}
