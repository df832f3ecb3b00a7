/*
 * Gives access to the logger an object writes through.
 */
using IZ.Core.Observability.Logging;

namespace IZ.Core.Observability
{
    public interface IHaveLogger
    {
        IZLogger Log { get; }
    }
}
