/*
 * The step kinds SequenceDiff emits; Same is the zero default.
 */
namespace Veldetro.Core.Text
{
    public enum SequenceEditKind
    {
        Same,
        Removed,
        Added,
    }
}
