/*
 * Operation kinds a plan runs as, chosen from its group type.
 */
namespace IZ.Core.Api
{
    public enum ApiExecutionType
    {
        Query,
        Mutation,
        Subscription,
    }
}
