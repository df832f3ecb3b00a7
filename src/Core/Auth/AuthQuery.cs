using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Auth
{
    /// <summary>The caller's session and user, and users by name or id.</summary>
    public class AuthQuery : ZQueryBase
    {
        public AuthQuery(IZContext context) : base(context)
        {
        }

        /// <summary>The receipt of a download flow the caller completed on a page.</summary>
        [ApiAuthorize(ZPolicy.UnconfirmedUser)]
        public IZResult<DownloadFlowReceipt> CompletedDownloadReceipt(string pageId, string actionId)
        {
            return Result(nameof(CompletedDownloadReceipt), p => ZContexts.GetRequiredService<ITuneAuthenticator>(Context)
                .CompletedDownloadReceipt(pageId, actionId), pageId, actionId);
        }

        /// <summary>The caller's session, with the install (and its attribution) registered when sent.</summary>
        public IZResult<TuneSession> CurrentSession(Installation install = null, InstallAttribution attribution = null)
        {
            return Result(nameof(CurrentSession), p => AuthMutation.AddInstall(Context, install, null, attribution),
                install, attribution);
        }

        /// <summary>The caller's user, with the install registered when sent.</summary>
        public IZResult<TuneUser> CurrentUser(Installation install = null)
        {
            return Result(nameof(CurrentUser), async p => (await AuthMutation.AddInstall(Context, install)).User, install);
        }

        public IZResult<TuneUser> GetUsername(string username)
        {
            return Result(nameof(GetUsername), p => Context.QueryFor<TuneUser>()
                .Filter(u => u.UsernameLower == username.ToLowerInvariant()).LoadRequiredDataModelAsync(), username);
        }

        public IZResult<TuneUser> GetUserId(string id)
        {
            return Result(nameof(GetUserId), p => DataModelLoader.LoadRequiredModelId<TuneUser>(Context, id), id);
        }
    }
}
