/*
 * A marker type passed to IZLogger.ForContext; it declares no members.
 */
namespace IZ.Core.Observability.Logging
{
    public interface IEventEnricher
    {
    }
}
