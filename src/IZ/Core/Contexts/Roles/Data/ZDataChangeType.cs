namespace IZ.Core.Contexts.Roles.Data
{
    /// <summary>
    /// What an unsaved change will do to a model.
    /// </summary>
    public enum ZDataChangeType
    {
        None,
        Created,
        Updated,
        Deleted
    }
}
