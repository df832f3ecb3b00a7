// Stand-in for StrawberryShake.IResultPatcher<T>: named among the client's service types; nothing calls into it.
namespace StrawberryShake
{
    public interface IResultPatcher<T>
    {
    }
}
