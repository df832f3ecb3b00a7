namespace IZ.Core.Game
{
    /// <summary>The settings for the bot check on forms.</summary>
    public class ReCaptchaOptions
    {
    }
}
