/*
 * Maps the SenderLabel string of a DownloadSignupResult to the type map as senderLabel. It passes
 * false as the last base argument, where the ActionId and Email descriptors pass true.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_SenderLabel_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_SenderLabel_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "SenderLabel", "senderLabel", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).SenderLabel;
        }
        
        /// <summary>
        /// Unlike the string setters that use as, this one passes the value and the name
        /// SenderLabel to ZTypeDescriptor.RequireReference and stores whatever it returns.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).SenderLabel = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "SenderLabel");
        }
    }
}
