/*
 * The upload path for page media: RequestUpload takes the content type, checksum and length and
 * returns a grant, and CompleteUpload takes an asset id. Attach then places an asset, a file
 * version or a provider video at a target and section of the draft. Detach clears a target;
 * Limits, Library and Read answer per page or per asset.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The upload brokerage for editorial media, and attaching media to a draft.
    /// </summary>
    public interface IWebPageMedia
    {
        Task<WebPageMediaGrant> RequestUpload(IZContext context, TuneEditorAccess editor, string pageId,
            string contentType, string checksum, long length, string operationId);

        Task<WebPageMediaAsset> CompleteUpload(IZContext context, TuneEditorAccess editor, string assetId);

        /// <summary>
        /// Like Detach, takes the draft's expected sequence and an operation id, as SaveDraft does.
        /// </summary>
        Task<WebPageEditorDetail> Attach(IZContext context, TuneEditorAccess editor, string pageId, string assetId,
            string fileVersionId, string providerVideoId, WebPageMediaTarget target, string sectionId,
            uint expectedSequence, string operationId);

        Task<WebPageEditorDetail> Detach(IZContext context, TuneEditorAccess editor, string pageId,
            WebPageMediaTarget target, string sectionId, uint expectedSequence, string operationId);

        Task<WebPageMediaLimits> Limits(IZContext context, TuneEditorAccess editor, string pageId);

        Task<WebPageMediaLibrary> Library(IZContext context, TuneEditorAccess editor, string pageId);

        Task<WebPageMediaReadGrant> Read(IZContext context, TuneEditorAccess editor, string assetId);
    }
}
