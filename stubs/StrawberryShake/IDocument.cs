// Stand-in for StrawberryShake.IDocument: an operation document and its kind.
namespace StrawberryShake
{
    public interface IDocument
    {
        OperationKind Kind { get; }
    }
}
