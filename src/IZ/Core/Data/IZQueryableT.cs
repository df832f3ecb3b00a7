using System.Linq;

namespace IZ.Core.Data
{
    public interface IZQueryable<T> : IZQueryable, IOrderedQueryable<T>
    {
    }
}
