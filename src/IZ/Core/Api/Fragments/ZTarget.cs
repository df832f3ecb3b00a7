namespace IZ.Core.Api.Fragments
{
    /// <summary>Which of the maker's front ends an app is.</summary>
    public enum ZTarget
    {
        PublicApp,
    }
}
