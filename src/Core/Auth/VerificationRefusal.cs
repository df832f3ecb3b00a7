/*
 * Turns a refusal string from a verification attempt into the message shown to the person. It also
 * holds element names and button labels for that refusal page.
 */
using System;

namespace Veldetro.Core.Auth
{
/// <summary>
/// The refusals a verification link can come back with, and the text shown for each.
/// </summary>
public static class VerificationRefusal
{
    public const string InvalidCode = "Invalid code";
    public const string Expired = "Code expired";
    public const string TooManyAttempts = "Too many attempts. Request a new verification email and try again.";

    public const string ExpiredMessage = "This confirmation link has expired.";
    public const string InvalidCodeMessage =
        "This confirmation link is no longer valid. Use the newest email we sent, or send a new one.";
    public const string GenericMessage =
        "We could not confirm this email address. Send a new confirmation email and try again.";

    public const string RefusalElement = "confirm-refusal";
    public const string ResendElement = "confirm-resend";
    public const string ResendLabel = "Send a new confirmation email";
    public const string LoginLabel = "Log in";

    public static string MessageFor(string refusal)
    {
        // Whitespace is trimmed before quotes, so "\"Code expired\"" matches, but "\" Code
        // expired\"" becomes " Code expired" and gets GenericMessage; null becomes "".
        var trimmed = refusal?.Trim().Trim('"') ?? "";
        // Ordinal comparison is case-sensitive, so "code expired" falls through to GenericMessage.
        if (trimmed.Equals(Expired, StringComparison.Ordinal))
        {
            return ExpiredMessage;
        }

        if (trimmed.Equals(InvalidCode, StringComparison.Ordinal))
        {
            return InvalidCodeMessage;
        }

        // Unlike the other two matches, this one returns the refusal text itself as the message.
        if (trimmed.Equals(TooManyAttempts, StringComparison.Ordinal))
        {
            return TooManyAttempts;
        }

        return GenericMessage;
    }
}
}
