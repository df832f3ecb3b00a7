namespace Veldetro.Core.Auth
{
    /// <summary>
    /// The layout every signup consent checkbox shares, so terms and marketing read alike.
    /// </summary>
    public static class SignupConsentLayout
    {
        /// <summary>The smallest touch target a checkbox may have.</summary>
        public const float MinHitPx = 44f;

        /// <summary>
        /// Checkbox first, at the minimum touch size, with the text wrapping onto as many lines
        /// as it needs and the row shrinking to its container.
        /// </summary>
        public static SignupConsentBox Required() => new SignupConsentBox
        {
            HitPx = MinHitPx,
            CheckOnLeft = true,
            Wrap = true,
            HeightFollowsContent = true,
            FlexShrink = 1f,
        };
    }
}
