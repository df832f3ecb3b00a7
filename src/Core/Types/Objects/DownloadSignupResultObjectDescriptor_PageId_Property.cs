/*
 * Lets the type map read and write the PageId string of a DownloadSignupResult under the name
 * pageId.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_PageId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_PageId_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "PageId", "pageId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            IsSettable = true;
        }
        
        /// <summary>
        /// For an object of another type the cast yields null and the throw expression fires;
        /// otherwise PageId is returned as stored.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).PageId;
        }
        
        /// <summary>
        /// Non-string values are not converted but become null.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).PageId = (val as string);
        }
    }
}
