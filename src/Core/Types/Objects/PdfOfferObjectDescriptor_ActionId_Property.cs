/*
 * Reads and writes PdfOffer.ActionId as a string, registered as "ActionId" and "actionId". Both
 * accessors cast the target object to PdfOffer first.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_ActionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_ActionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ActionId", "actionId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.ActionId;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // Passes val to RequireReference with the name "ActionId" and stores the result,
            // unlike DesignId and FileId, which store val as string.
            input.ActionId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ActionId");
            
        }
    }
}
