namespace IZ.Core.Game
{
    /// <summary>The payment provider's settings for checkout.</summary>
    public class StripeOptions
    {
    }
}
