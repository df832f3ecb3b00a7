/*
 * A model carrying both its creation time and its last update time.
 */
namespace IZ.Core.Data
{
    public interface ITimeStampData : ICreatedAt, IUpdatedAt
    {
    }
}
