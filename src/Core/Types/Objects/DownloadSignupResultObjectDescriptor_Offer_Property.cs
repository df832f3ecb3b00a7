/*
 * Exposes the PdfOffer held in Offer on a DownloadSignupResult to the type map as offer, readable
 * and settable, with no default.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_Offer_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_Offer_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "Offer", "offer", typeof(Veldetro.Core.WebPages.PdfOffer), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).Offer;
        }
        
        /// <summary>
        /// Because of the as cast, any value that is not a PdfOffer, including null, is stored as
        /// null. A value of the wrong type therefore clears the offer.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).Offer = (val as Veldetro.Core.WebPages.PdfOffer);
        }
    }
}
