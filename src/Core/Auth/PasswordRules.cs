/*
 * Holds the length bounds and the letter-and-digit rule for new passwords. Summary is built from
 * the same constants, and Problem returns the message of the first rule broken, or null when none
 * is.
 */
using System.Linq;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// What a new password must hold, and the first rule a given password breaks.
    /// </summary>
    public static class PasswordRules
    {
        public const int MinLength = 8;
        public const int MaxLength = 128;

        public static readonly string Summary =
            $"At least {MinLength} characters, with a letter and a number.";

        public static string Problem(string password)
        {
            if (string.IsNullOrEmpty(password)) return "Enter a password.";
            if (password.Length < MinLength) return $"The password needs at least {MinLength} characters.";
            if (password.Length > MaxLength) return $"The password can have at most {MaxLength} characters.";
            // The checks run in order, so "abc" reports the length before the missing number.
            // char.IsLetter and char.IsDigit accept any Unicode letter or digit.
            if (!password.Any(char.IsLetter)) return "The password needs a letter.";
            if (!password.Any(char.IsDigit)) return "The password needs a number.";
            return null;
        }
    }
}
