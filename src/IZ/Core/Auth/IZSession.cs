/*
 * A signed-in session: its id, its install's id and its user.
 */
namespace IZ.Core.Auth
{
    public interface IZSession
    {
        string Id { get; }

        string InstallId { get; }

        IZUser IZUser { get; }
    }
}
