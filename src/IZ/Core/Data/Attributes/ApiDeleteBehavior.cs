namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// What deleting a parent does to its children.
    /// </summary>
    public enum ApiDeleteBehavior
    {
        Cascade,
        Restrict,
    }
}
