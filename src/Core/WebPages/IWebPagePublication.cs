using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// Publishes, rolls back and discards page revisions.
    /// </summary>
    public interface IWebPagePublication
    {
        Task<WebPagePublication> Publish(IZContext context, TuneEditorAccess admin, string pageId, string revisionId,
            uint expectedSequence, string operationId, string changeReason, string experimentInterruptReason);

        Task<WebPagePublication> Rollback(IZContext context, TuneEditorAccess admin, string pageId, string revisionId,
            uint expectedSequence, string operationId, string changeReason, string experimentInterruptReason);

        Task DiscardDraft(IZContext context, TuneEditorAccess admin, string pageId, string reason);

        /// <summary>Submits a generated document as a Submitted draft; never publishes.</summary>
        Task<WebPageEditorDetail> SubmitGenerated(IZContext context, TuneEditorAccess admin, WebPageDocument document,
            string operationId);

        /// <summary>Returns a submitted draft to ChangesRequested with a note.</summary>
        Task<WebPageEditorDetail> RequestChanges(IZContext context, TuneEditorAccess admin, string pageId, string note,
            string operationId);
    }
}
