/*
 * Maps the integer Attempt of a DownloadSignupResult to the type map name attempt, declares 0 as
 * its default and allows it to be set.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_Attempt_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_Attempt_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "Attempt", "attempt", typeof(int), 0, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).Attempt;
        }
        
        /// <summary>
        /// A null value is stored as 0. The cast unboxes rather than converts, so a boxed long such
        /// as 3L throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).Attempt = (int)(val ?? 0);
        }
    }
}
