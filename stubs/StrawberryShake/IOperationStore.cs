// Stand-in for StrawberryShake.IOperationStore: named among the client's service types; nothing calls into it.
namespace StrawberryShake
{
    public interface IOperationStore
    {
    }
}
