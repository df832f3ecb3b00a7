using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Users;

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
    }
}
