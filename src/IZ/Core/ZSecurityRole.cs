namespace IZ.Core
{
    /// <summary>
    /// Staff powers, from none up.
    /// </summary>
    public enum ZSecurityRole
    {
        None,
        Moderator,
        Admin,
    }
}
