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
        Task<WebPageEditorDetail> SaveDraft(IZContext context, TuneEditorAccess editor, WebPageDocument document,
            uint expectedSequence, string operationId);

        Task<WebPageEditorDetail> SubmitDraft(IZContext context, TuneEditorAccess editor, string pageId, uint expectedSequence);
    }
}
