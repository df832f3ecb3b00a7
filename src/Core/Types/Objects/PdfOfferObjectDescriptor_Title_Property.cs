/*
 * Reads and writes PdfOffer.Title as a string under "Title" and "title". The setter routes val
 * through RequireReference rather than an `as` cast.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_Title_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_Title_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            // GetValue and SetValue each repeat the same cast, so every call checks its target
            // independently.
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.Title;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            input.Title = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Title");
            
        }
    }
}
