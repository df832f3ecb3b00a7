/*
 * Exposes the DownloadSignupResultState enum in State of a DownloadSignupResult to the type map as
 * state. It is settable and has no declared default.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_State_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_State_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "State", "state", typeof(Veldetro.Core.Auth.DownloadSignupResultState), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).State;
        }
        
        /// <summary>
        /// Null is stored as DownloadSignupResultState.Unknown. An unrelated boxed type, such as a
        /// string, fails the unboxing cast with InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).State = (Veldetro.Core.Auth.DownloadSignupResultState)(val ?? Veldetro.Core.Auth.DownloadSignupResultState.Unknown);
        }
    }
}
