/*
 * The typed, orderable form of IZQueryable that the query builders return.
 */
using System.Linq;

namespace IZ.Core.Data
{
    public interface IZQueryable<out T> : IZQueryable, IOrderedQueryable<T>
    {
    }
}
