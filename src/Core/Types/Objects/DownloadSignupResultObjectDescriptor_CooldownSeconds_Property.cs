/*
 * Publishes the integer CooldownSeconds of a DownloadSignupResult to the type map as
 * cooldownSeconds, with default 0. Both accessors throw NullReferenceException for any other kind
 * of object.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_CooldownSeconds_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_CooldownSeconds_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "CooldownSeconds", "cooldownSeconds", typeof(int), 0, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).CooldownSeconds;
        }
        
        /// <summary>
        /// Null is written as 0. Any other value must already be a boxed int, or the unboxing cast
        /// fails.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).CooldownSeconds = (int)(val ?? 0);
        }
    }
}
