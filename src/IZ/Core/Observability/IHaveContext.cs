/*
 * Gives access to the context an object runs in.
 */
using IZ.Core.Contexts;

namespace IZ.Core.Observability
{
    public interface IHaveContext
    {
        IZContext Context { get; }
    }
}
