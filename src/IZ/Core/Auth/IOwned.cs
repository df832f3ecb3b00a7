/*
 * Marker interface extending IMightBeOwned, adding no members of its own.
 */
namespace IZ.Core.Auth
{
    public interface IOwned : IMightBeOwned
    {
    }
}
