/*
 * Editor-side draft work and the reads behind it: saving and submitting a draft, the paged
 * catalogue, one page, the draft and review lists, and a page's history. Every call takes the
 * request context and the caller's TuneEditorAccess.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// Saves and submits an editor's draft of a page.
    /// </summary>
    public interface IWebPageEditor
    {
        /// <summary>
        /// Both writes carry an expected sequence number, and SaveDraft also takes an operation id.
        /// </summary>
        Task<WebPageEditorDetail> SaveDraft(IZContext context, TuneEditorAccess editor, WebPageDocument document,
            uint expectedSequence, string operationId);

        Task<WebPageEditorDetail> SubmitDraft(IZContext context, TuneEditorAccess editor, string pageId, uint expectedSequence);

        Task<WebPageCatalogue> Pages(IZContext context, TuneEditorAccess editor, string search, string cursor, int limit,
            bool ascending, WebPageCatalogueStatus status, WebPageCatalogueOrder order);

        /// <summary>
        /// reviewDraft is nullable, so a caller may leave that choice unset.
        /// </summary>
        Task<WebPageEditorDetail> Page(IZContext context, TuneEditorAccess editor, string pageId, string revisionId,
            bool publishedView, bool? reviewDraft);

        Task<WebPageDraftList> Drafts(IZContext context, TuneEditorAccess editor, int limit);

        Task<WebPageDraftList> Reviews(IZContext context, TuneEditorAccess editor, int limit);

        Task<WebPageHistory> History(IZContext context, TuneEditorAccess editor, string pageId, int limit, string digest);
    }
}
