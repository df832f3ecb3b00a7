namespace Veldetro.Core.Coins;
public enum CoinTransactionType
{
    Purchase = -1,
    /// <summary>
    /// Network: spend a coin to freeze the user's streak for the day.
    /// </summary>
    StreakFreeze = -2,
    None = 0,
    Stripe = 1,
    /// <summary>
    /// Credit sources are spaced by ten (10, 20, 30), leaving room to add new types between them
    /// without renumbering.
    /// </summary>
    Stipend = 10,
    Signup = 20,
    Lesson = 30
}
