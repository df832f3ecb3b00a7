/*
 * Registers the DownloadSignupResultState enum with the type map, using that same name for both
 * names the base constructor takes.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultStateObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        
        public DownloadSignupResultStateObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "DownloadSignupResultState", "DownloadSignupResultState", typeof(Veldetro.Core.Auth.DownloadSignupResultState), false, true, 0) {
        }
    }
}
