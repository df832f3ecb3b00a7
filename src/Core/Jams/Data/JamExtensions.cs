using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Veldetro.Core.Jams.Data
{
    /// <summary>
    /// Shared Jam query filters.
    /// </summary>
    public static class JamExtensions
    {
        /// <summary>
        /// Filters down to sessions that are open. With a key, the lookup by
        /// key is case-insensitive: keys are generated lowercase, so a typed
        /// code like "Abc1" must match the stored "abc1".
        /// </summary>
        public static IZQueryable<JamSession> FilterForOpenSession(this IZQueryable<JamSession> q, string key = null)
        {
            if (key == null)
            {
                return q.Filter(s => s.ClosedAt == null);
            }

            // Lowercased once here so the filter compares against a plain value rather than
            // transforming the stored column.
            string normalized = key.ToLowerInvariant();
            return q.Filter(s => s.Key == normalized && s.ClosedAt == null);
        }

        /// <summary>
        /// The Jam's member roster: the host and every guest, each eager-loaded
        /// with the user and that user's instruments.
        /// </summary>
        public static IZQueryable<JamSession> FetchMembers(this IZQueryable<JamSession> q)
        {
            return q
                .Fetch(j => j.Host).ThenFetch(m => m.User).ThenFetch(u => u.Instruments)
                .Fetch(j => j.Guests).ThenFetch(m => m.User).ThenFetch(u => u.Instruments)
                .Fetch(j => j.Links);
        }

        /// <summary>
        /// Whether a session has the given user among its members.
        /// </summary>
        public static bool IsMember(this JamSession session, string userId)
        {
            // Host is checked with a null-conditional, so a session whose host is not loaded still
            // answers through its guests; Guests itself must not be null.
            return session.Host?.UserId == userId ||
                session.Guests.Any(g => g.UserId == userId);
        }

        /// <summary>
        /// Loads the (optionally open-only) session with the given key as a
        /// guest, failing when there is none.
        /// </summary>
        public static Task<JamSession> LoadAsGuest(this IZQueryable<JamSession> q, string key, bool requireOpen = true)
        {
            q = q.FetchMembers();
            // Only the open-only path lowercases the key; with requireOpen false the key is
            // compared exactly as passed, so a caller must lowercase it first.
            q = requireOpen
                ? q.FilterForOpenSession(key)
                : q.Filter(s => s.Key == key);
            // Throws rather than returning null when no session matches, so callers never see a
            // missing session.
            return q.LoadRequiredDataModelAsync();
        }

        /// <summary>
        /// Loads the (optionally open-only) session with the given key as its
        /// host, enforcing that the calling user actually owns it.
        /// </summary>
        public static async Task<JamSession> LoadAsHost(this IZQueryable<JamSession> q, string key, bool requireOpen = true)
        {
            JamSession session = await q.LoadAsGuest(key, requireOpen);
            // Runs after the load, so the host must have been fetched; FetchMembers above
            // guarantees that.
            q.Context.CheckCurrentUserId(session.Host.UserId);
            return session;
        }
    }
}
