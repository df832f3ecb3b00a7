/*
 * An item of a list, typed by T, adding no members.
 */
namespace IZ.Core.Data
{
    public interface IItemizable<T> : IItemizable
    {
    }
}
