using IZ.Core.Auth;

namespace IZ.Core.Data
{
    public static class OwnedExtensions
    {
        /// <summary>
        /// Throws unless the viewer owns the model or holds at least <paramref name="overrideRole"/>.
        /// </summary>
        public static void EnsureOwnership(this IMightBeOwned model, IZUser viewer, ZUserRole overrideRole = ZUserRole.Admin)
        {
            var exception = OwnershipExtensions.GetOwnershipException(model.UserId, false, viewer, overrideRole);
            if (exception != null) throw exception;
        }

        public static void EnsureOwnership(this IMightBeOwned model, IZIdentity identity, ZUserRole overrideRole = ZUserRole.Admin) =>
            model.EnsureOwnership(identity?.IZUser, overrideRole);

        /// <summary>
        /// Throws unless the identity may change the model: its owner, or at least <paramref name="overrideRole"/>;
        /// something nobody owns is changed only under that role.
        /// </summary>
        public static void EnsureWriteOwnership(this IMightBeOwned model, IZIdentity identity, ZUserRole overrideRole = ZUserRole.Admin) =>
            model.EnsureOwnership(identity?.IZUser, overrideRole);
    }
}
