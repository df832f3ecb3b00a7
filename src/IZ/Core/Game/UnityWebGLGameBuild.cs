namespace IZ.Core.Game
{
    /// <summary>The browser build of the game a web page loads.</summary>
    public class UnityWebGLGameBuild
    {
    }
}
