namespace Veldetro.Core.Users
{
    /// <summary>
    /// Each value equals the ZUserRole it stands for, so the two compare by their numbers.
    /// </summary>
    public enum TuneUserRole
    {
        None = 0,
        Virtual = 1,
        User = 4,
        TeacherOrAdmin = 6,
        Admin = 7
    }
}
