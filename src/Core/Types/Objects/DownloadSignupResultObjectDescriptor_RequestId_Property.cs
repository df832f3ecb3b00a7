/*
 * Maps the RequestId string of a DownloadSignupResult to the type map name requestId, with a
 * getter and a setter built on the same cast.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_RequestId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_RequestId_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "RequestId", "requestId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).RequestId;
        }
        
        /// <summary>
        /// Writing any non-string value, such as a boxed number, leaves RequestId null; ToString is
        /// never called on it.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).RequestId = (val as string);
        }
    }
}
