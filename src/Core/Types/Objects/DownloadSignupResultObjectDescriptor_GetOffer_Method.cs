/*
 * Registers GetOffer of a DownloadSignupResult with the type map as a Query that takes no
 * parameters and returns a PdfOffer.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_GetOffer_Method : IZ.Core.Api.Types.ZMethodDescriptor {
        
        public DownloadSignupResultObjectDescriptor_GetOffer_Method(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "GetOffer", IZ.Core.Api.ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(), typeof(Veldetro.Core.WebPages.PdfOffer), new System.Collections.Generic.HashSet<string>() {
                        null}, null, true) {
        }
        
        /// <summary>
        /// The context and args are ignored. The call goes straight to GetOffer on the cast object,
        /// which must be a DownloadSignupResult, and its result is returned unchanged.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).GetOffer();
        }
    }
}
