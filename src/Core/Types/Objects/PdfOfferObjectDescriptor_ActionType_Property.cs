/*
 * Reads and writes PdfOffer.ActionType, typed as the WebPageActionType enum. The getter returns
 * the boxed enum and the setter unboxes it.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_ActionType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_ActionType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ActionType", "actionType", typeof(Veldetro.Core.WebPages.WebPageActionType), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.ActionType;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // A null val becomes WebPageActionType.Unknown instead of throwing, so clearing the
            // value resets it to that member. Any other val is unboxed by the cast.
            input.ActionType = (Veldetro.Core.WebPages.WebPageActionType)(val ?? Veldetro.Core.WebPages.WebPageActionType.Unknown);
            
        }
    }
}
