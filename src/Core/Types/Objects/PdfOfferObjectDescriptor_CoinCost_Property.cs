/*
 * Reads and writes PdfOffer.CoinCost as a ushort. The base receives (ushort)0, the same fallback
 * the setter uses.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_CoinCost_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_CoinCost_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CoinCost", "coinCost", typeof(ushort), (ushort)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.CoinCost;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // Null stores 0. Any other val must be a boxed ushort, so a boxed int 5 throws
            // InvalidCastException, and only values from 0 to 65535 fit.
            input.CoinCost = (ushort)(val ?? (ushort)0);
            
        }
    }
}
