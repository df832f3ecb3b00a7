/*
 * Lets the type map read and write the SenderAddress string of a DownloadSignupResult under the
 * name senderAddress, with no default value.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_SenderAddress_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_SenderAddress_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "SenderAddress", "senderAddress", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).SenderAddress;
        }
        
        /// <summary>
        /// The as cast turns a value of any other type into null, so a null and a value of the
        /// wrong type both clear SenderAddress.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).SenderAddress = (val as string);
        }
    }
}
