/*
 * Exposes the NotificationSendOutcome enum in SendOutcome of a DownloadSignupResult to the type
 * map as sendOutcome. No default is declared, and both accessors require a DownloadSignupResult.
 */
namespace Veldetro.Core.Types.Objects {
    
    public class DownloadSignupResultObjectDescriptor_SendOutcome_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DownloadSignupResultObjectDescriptor_SendOutcome_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "SendOutcome", "sendOutcome", typeof(Veldetro.Core.Notifications.NotificationSendOutcome), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).SendOutcome;
        }
        
        /// <summary>
        /// Null becomes NotificationSendOutcome.None. A non-null value is unboxed as the enum,
        /// which works for a boxed value of the enum or of its underlying type and throws
        /// InvalidCastException for anything else.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Auth.DownloadSignupResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a DownloadSignupResult")).SendOutcome = (Veldetro.Core.Notifications.NotificationSendOutcome)(val ?? Veldetro.Core.Notifications.NotificationSendOutcome.None);
        }
    }
}
