namespace Veldetro.Core.Users
{
    /// <summary>
    /// Where the program runs: the installed app or the web build.
    /// </summary>
    public enum TuneSurface
    {
        App = 0,
        Web
    }
}
