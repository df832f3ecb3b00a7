/*
 * The policy and roles an authorization rule names, as ApiAuthorizeAttribute exposes them.
 */
using IZ.Core.Auth;

namespace IZ.Core.Data.Attributes
{
    public interface IApiAuthorize
    {
        string Policy { get; }

        ZUserRole[] Roles { get; }
    }
}
