/*
 * Lets the type map get and set the Email string of a DownloadSignupResult under the name email,
 * with no default value.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_Email_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_Email_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "Email", "email", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            IsSettable = true;
        }
        
        /// <summary>
        /// Because of the as cast, a null target also ends in NullReferenceException, raised when
        /// the message calls GetType on it.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).Email;
        }
        
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).Email = (val as string);
        }
    }
}
