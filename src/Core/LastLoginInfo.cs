namespace Veldetro.Core
{
    /// <summary>
    /// Who signed in last on this device, kept so the sign-in form can offer the name again.
    /// </summary>
    public class LastLoginInfo
    {
        public string Username { get; set; }
        public bool IsLoggedIn { get; set; }
    }
}
