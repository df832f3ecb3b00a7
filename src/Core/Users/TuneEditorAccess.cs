using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;

namespace Veldetro.Core.Users
{
    public class TuneEditorAccess : TransientObject
    {
        public const string RefusedMessage = "You do not have access to the page editor.";
        public const string AdminRefusedMessage = "That operation is limited to administrators.";

        private const string BagKeyPrefix = "editor-access:";

        /// <summary>
        /// The lowest role a stored token must claim before the API is asked for a
        /// verdict — see MayProbe().
        /// </summary>
        public const ZUserRole ProbeRole = ZUserRole.User;

        #region IZData
        [ApiDocs("The authenticated account this verdict is about; null for an anonymous caller")]
        public string UserId { get; set; } = null;

        [ApiDocs("The session holds the Admin role: may publish, roll back, import, export, review every draft and grant authorship")]
        public bool IsAdmin { get; set; } = false;

        [ApiDocs("The account carries the persisted Author bit, read fresh for this request")]
        public bool IsAuthor { get; set; } = false;

        [ApiDocs("May open the editor, read published documents and write their own drafts")]
        public bool CanEdit { get; set; } = false;

        [ApiDocs("May publish, roll back and review other people's drafts — admins only")]
        public bool CanPublish { get; set; } = false;
        #endregion

        public TuneEditorAccess() : base(null)
        {
        }

        #region Client-only gate

        /// <summary>
        /// The role a stored editor's JWT claims, read straight out of the token.  No
        /// signature is verified (nothing client-side can), so it is only ever used to
        /// DECIDE WHETHER TO ASK the API.  Every answer that actually opens the editor is
        /// still the server's.
        /// </summary>
        public static ZUserRole TokenRole(StoredSession session)
        {
            // An absent session or token becomes an empty string, which splits into one part and
            // falls to Visitor; a JWT always has exactly three dot-separated parts.
            var parts = (session?.AccessToken ?? "").Split('.');
            if(parts.Length != 3) return ZUserRole.Visitor;

            Dictionary<string, object> claims;
            try
            {
                // The payload is base64url: map it to the standard alphabet and restore the
                // padding that JWTs strip. A 10-character payload gains (4 - 10 % 4) % 4 = 2 '='
                // characters; a length already divisible by 4 gains none.
                var payload = parts[1].Replace('-', '+').Replace('_', '/');
                payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                claims = ZJson.DeserializeObject<Dictionary<string, object>>(null, Encoding.UTF8.GetString(Convert.FromBase64String(payload)),
                    new ZJsonSerializationOpts { ObjectsAsDictionaries = true });
            }
            catch (Exception) { return ZUserRole.Visitor; }

            var highest = ZUserRole.Visitor;
            if(claims == null) return highest;

            //more than one role claim may be present -- take the most privileged one
            foreach(var claimName in new[] { "role",
                "http://schemas.microsoft.com/ws/2008/06/identity/claims/role" })
            {
                if(!claims.TryGetValue(claimName, out var claim)) continue;
                // A role claim may be a single string or an array of strings; a lone value is
                // wrapped so both shapes go through one loop.
                var values = claim as List<object> ?? new List<object> { claim };
                foreach(var value in values)
                {
                    foreach(var role in ZRoles.AllRoles)
                        if(value as string == role.ToString() && role > highest) highest = role;
                }
            }
            return highest;
        }

        /// <summary>
        /// Whether a visitor must go to the API before the controls are shown: true when
        /// the token claims ProbeRole or above.
        /// </summary>
        public static bool MayProbe(StoredSession session) => TokenRole(session) >= ProbeRole;

        /// <summary>
        /// Asks the API for a verdict only when the token's claim warrants one.
        /// </summary>
        public static async Task<TuneEditorAccess> ProbeAsync(StoredSession session, Func<Task<TuneEditorAccess>> readAccess)
        {
            // Returns null without calling the API when the token claims less than ProbeRole;
            // callers treat null as no access.
            return MayProbe(session) ? await readAccess() : null;
        }

        /// <summary>
        /// The admin route's gate on the viewing client: the requested URL when the API says
        /// the session may open the Panel, otherwise "/".  Returns null when the navigation
        /// is no longer current.
        /// </summary>
        public static async Task<string> ResolveAdminRouteAsync(
            string requestedPath, StoredSession session,
            Func<Task<TuneEditorAccess>> readAccess, Func<bool> stillCurrent)
        {
            // Checked before and after the await so a navigation that was superseded while the
            // probe ran does not redirect.
            if(!stillCurrent()) return null;
            TuneEditorAccess access = null;
            try { access = await ProbeAsync(session, readAccess); }
            catch(Exception) { /*an unreadable answer shows the same as no answer: home*/ }
            if(!stillCurrent()) return null;
            // Only an explicit IsAdmin verdict from the server opens the requested path; a null or
            // failed probe sends the caller home.
            return access?.IsAdmin == true ? requestedPath : "/";
        }
        #endregion

        public static async Task<TuneEditorAccess> ForRequest(IZContext context)
        {
            var identity = context.CurrentIdentity;
            var userId = identity?.IZUser?.Id;
            // Anonymous callers share the "-" key, so every account gets its own cached verdict
            // within a request.
            var key = BagKeyPrefix + (userId ?? "-");

            // The verdict is computed at most once per request; the type check keeps an unrelated
            // bag entry under the same key from being returned.
            if(context.DataBag.TryGetValue(key, out var cached) && cached is TuneEditorAccess andEdits)
                return andEdits;

            var access = new TuneEditorAccess { UserId = userId };
            if(identity != null && !string.IsNullOrEmpty(userId))
            {
                var user = await DataModelLoader.LoadDataModelAsync(
                    DataModelLoader.Filter(context.QueryFor<TuneUser>(null, DataModelTracking.None), u => u.Id == userId), context);
                //Admin comes from the JWT role or the account's persisted role; Author lives on the account and is not a JWT role
                access.IsAdmin = identity.Principal.IsInRole("Admin") || (user != null && user.Role >= ZUserRole.Admin);
                // A missing account row leaves IsAuthor false, although a JWT Admin role still
                // grants admin.
                access.IsAuthor = user != null && user.Flags.HasFlag(TuneUserFlag.Author);
            }

            // Derived last so an anonymous caller, with both bits false, can neither edit nor
            // publish.
            access.CanEdit = access.IsAdmin || access.IsAuthor;
            access.CanPublish = access.IsAdmin;
            context.DataBag[key] = access;
            return access;
        }

        /// <summary>
        /// Throwing variants for the editor endpoints.  Faults only as UnauthorizedAccessException.
        /// </summary>
        public static async Task<TuneEditorAccess> RequireEditor(IZContext context)
        {
            var access = await ForRequest(context);
            if(!access.CanEdit) throw new UnauthorizedAccessException(RefusedMessage);
            return access;
        }

        public static async Task<TuneEditorAccess> RequireAdmin(IZContext context)
        {
            var access = await ForRequest(context);
            if(!access.IsAdmin) throw new UnauthorizedAccessException(AdminRefusedMessage);
            return access;
        }

        public string RequireUserId()
        {
            // An empty or null UserId, the anonymous case, is refused the same way as a missing
            // editor right.
            if(!string.IsNullOrEmpty(UserId)) return UserId;
            throw new UnauthorizedAccessException(RefusedMessage);
        }

        public override string ToString() => $"<{UserId ?? "anonymous"} admin={IsAdmin} author={IsAuthor} />";
    }
}
