using System;
using System.Linq;
using IZ.Core.Auth;

namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// Who may read or call a member: a policy (see <see cref="ZPolicy"/>) and, when listed, the
    /// roles that pass besides.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class ApiAuthorizeAttribute : Attribute, IApiAuthorize
    {
        public ApiAuthorizeAttribute(string Policy = null, params ZUserRole[] Roles)
        {
            this.Policy = Policy;
            this.Roles = Roles ?? Array.Empty<ZUserRole>();
        }

        public string Policy { get; }

        public ZUserRole[] Roles { get; }

        public bool AllowsRole(ZUserRole role) => Roles.Contains(role);
    }
}
