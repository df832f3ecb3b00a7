namespace Veldetro.Core.Auth
{
    /// <summary>
    /// How a signup consent checkbox and its text are laid out: the checkbox's square hit size,
    /// its side, and whether the text wraps and the row grows to fit it.
    /// </summary>
    public sealed class SignupConsentBox
    {
        public float HitPx { get; set; }
        public bool CheckOnLeft { get; set; }
        public bool Wrap { get; set; }
        public bool HeightFollowsContent { get; set; }
        public float FlexShrink { get; set; }
    }
}
