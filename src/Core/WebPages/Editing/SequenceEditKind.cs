namespace Veldetro.Core.WebPages.Editing
{
    public enum SequenceEditKind
    {
        Same,
        Removed,
        Added,
    }
}
