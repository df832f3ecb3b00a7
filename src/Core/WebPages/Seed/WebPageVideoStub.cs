/*
 * Writes a page section's stored video row from its metadata, keyed by the section's id;
 * UpdateDataModel copies the metadata's hosting fields onto the row the same way whether it is
 * being inserted or updated.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using Veldetro.Core.WebPages.Videos;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// The stored video of one page section, written from the section's <c>_video.json</c>; it shares the section's id.
    /// </summary>
    public class WebPageVideoStub : DataStubId<WebPageVideo>
    {
        public WebPageVideoMeta Meta { get; }

        public WebPageVideoStub(string sectionId, WebPageVideoMeta meta) : base(sectionId)
        {
            Meta = meta;
        }

        protected override Task UpdateDataModel(IZContext context, WebPageVideo dbData, bool isInsert)
        {
            dbData.Url = Meta.Url;
            dbData.PosterUrl = Meta.PosterUrl;
            dbData.CaptionsUrl = Meta.CaptionsUrl;
            dbData.YouTubeId = Meta.YouTubeId;
            dbData.DurationSeconds = Meta.DurationSeconds;
            // UploadedAt is nullable in the metadata but not on the row, so metadata without an
            // upload time keeps the row's existing value instead of overwriting it.
            if (Meta.UploadedAt.HasValue) dbData.UploadedAt = Meta.UploadedAt.Value;
            return Task.CompletedTask;
        }
    }
}
