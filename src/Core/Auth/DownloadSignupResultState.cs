/*
 * States of a download-signup result; zero is the unknown default.
 */
namespace Veldetro.Core.Auth;
public enum DownloadSignupResultState
{
    Unknown = 0,
    Pending = 1,
    LoginRequired = 2,
    Verified = 3,
    Completed = 4,
}
