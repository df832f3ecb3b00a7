using IZ.Core.Api.Fragments;

namespace IZ.Core.Contexts
{
    public partial interface IZContext
    {
        /// <summary>The registered analytics, if any.</summary>
        IZAnalytics Analytics => GetService<IZAnalytics>();
    }
}
