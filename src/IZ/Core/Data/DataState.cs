/*
 * What a save does to a model; UpsertModel passes Created or Updated.
 */
namespace IZ.Core.Data
{
    public enum DataState
    {
        Created,
        Updated,
        Deleted
    }
}
