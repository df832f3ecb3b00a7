/*
 * Card contract. GetCoverImageUrlForHost joins host "h" and path "a.png" into "h/a.png", and gives
 * null when there is no path.
 */
using IZ.Core.Data;

namespace FenreVex.Data
{
    public interface ICardItem : IItemizable, IItemizable<string>
    {
        string Title { get; }
        string CoverImagePath { get; }
        string About { get; }

        string GetCoverImageUrlForHost(string url) =>
            CoverImagePath is null ? null : $"{url}/{CoverImagePath}";
    }
}
