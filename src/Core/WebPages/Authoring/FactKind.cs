namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>What kind of checkable fact a page states.</summary>
    public enum FactKind
    {
        Term,
        Number,
        Link,
        Code,
        Heading,
        Label,
        Cell,
    }
}
