/*
 * Builds the type-map description of PdfOffer. The constructor passes the names "PdfOffer" and
 * "PdfOfferInput" and the CLR type to the base, then loads one property descriptor per member.
 * Each property descriptor is built with the same typeMap and casts a PdfOffer for itself in
 * GetValue and, where it has one, SetValue.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public PdfOfferObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PdfOffer", "PdfOfferInput", typeof(Veldetro.Core.WebPages.PdfOffer), false, false)
        {
            // Loads thirteen descriptors. IsFree and SignupDescription are the two that override
            // GetValue only.
            this.LoadProperty(new PdfOfferObjectDescriptor_ActionId_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_DesignId_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_Title_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_PageCount_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_FileId_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_FileVersionId_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_ProductId_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_CoinCost_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_SectionId_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_Url_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_ActionType_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_IsFree_Property(typeMap));
            this.LoadProperty(new PdfOfferObjectDescriptor_SignupDescription_Property(typeMap));
            
        }
    }
}
