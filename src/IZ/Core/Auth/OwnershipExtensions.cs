using System;

namespace IZ.Core.Auth
{
    /// <summary>
    /// Who may act on something another user owns: its owner, or a viewer of at least the given role.
    /// </summary>
    public static class OwnershipExtensions
    {
        /// <summary>
        /// Null when the viewer may act on what <paramref name="ownerId"/> owns; otherwise the
        /// exception to raise. Something with no owner is open only when <paramref name="allowUnowned"/>.
        /// </summary>
        public static UnauthorizedAccessException GetOwnershipException(string ownerId, bool allowUnowned, IZUser viewer, ZUserRole overrideRole)
        {
            if (ownerId == null)
                return allowUnowned || (viewer != null && viewer.Role >= overrideRole) ? null
                    : new UnauthorizedAccessException("Nobody owns this");
            if (viewer != null && (viewer.Id == ownerId || viewer.Role >= overrideRole))
                return null;
            return new UnauthorizedAccessException($"Owned by another user than {viewer?.Id ?? "an anonymous viewer"}");
        }
    }
}
