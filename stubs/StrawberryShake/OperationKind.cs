// Stand-in for StrawberryShake.OperationKind.
namespace StrawberryShake
{
    public enum OperationKind
    {
        Query,
        Mutation,
        Subscription,
    }
}
