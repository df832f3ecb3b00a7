/*
 * A user account as auth sees it: id, role, username.
 */
namespace IZ.Core.Auth
{
    public interface IZUser
    {
        string Id { get; }

        ZUserRole Role { get; }

        string Username { get; }
    }
}
