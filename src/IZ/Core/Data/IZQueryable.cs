/*
 * A query exposing the ZQueryProvider it runs on, and a context.
 */
using System.Linq;
using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    public interface IZQueryable : IQueryable
    {
        ZQueryProvider QueryProvider { get; }

        IZContext Context { get; }
    }
}
