namespace IZ.Core.Auth
{
    /// <summary>
    /// Ordered from the least to the most trusted.
    /// </summary>
    public enum ZUserRole
    {
        Visitor,
        Virtual,
        Unconfirmed,
        Guest,
        User,
        Subscriber,
        Moderator,
        Admin,
    }
}
