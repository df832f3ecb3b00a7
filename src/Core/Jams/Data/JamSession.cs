/*
 * Models a hosted Jam session and the two static entry points that open and join one. Create
 * closes any open sessions the same user already hosts, picks a session subclass from a type
 * prefix, sizes the join key by how many sessions are open, builds the host member and adds the
 * session to the data layer. Join finds the open session by its lowercased key and either reuses
 * the caller's existing guest member or creates one, then dispatches a Join message. Member ids
 * are derived from the install id and the session id, which is what lets a rejoin from the same
 * install find its earlier member.
 */
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using IZ.Core.Utils;
using IZ.P2P.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Jams.Data
{
    /// <summary>
    /// Host session for Jams API.
    /// </summary>
    [Table("JamSessions")]
    [ApiIndex(nameof(Key), nameof(ClosedAt))]
    public class JamSession : ModelId, IZP2PSession<JamMember>
    {
        /// <summary>
        /// Eight is the longest key Create can generate.
        /// </summary>
        [MaxLength(8)]
        public string Key { get; set; }
        [ApiFormat]
        public Task<JamMember> GetHost() => ResolveLocalId<JamMember>(nameof(Host)).Required();
        public JamMember Host { get; set; }
        [MaxLength(128)]
        [ForeignKey(nameof(Host))]
        public string HostId { get; set; }

        /// <summary>
        /// The host comes first, followed by the guests; Union drops any duplicate entries.
        /// </summary>
        [NotMapped]
        public List<JamMember> Members => new List<JamMember>() { Host }.Union(Guests).ToList();

        [ApiParent("GuestSession", null, ApiDeleteBehavior.Cascade)]
        public List<JamMember> Guests { get; set; } = new List<JamMember>();
        [ApiFormat]
        public Task<JamMember[]> GetGuests() => this.ResolveArray<JamMember>(Id, nameof(Guests), "GuestSessionId");

        [ApiParent("Session", null, ApiDeleteBehavior.Cascade)]
        public List<JamMessage> Messages { get; set; } = new();
        public Task<JamMessage[]> GetMessages() => this.ResolveArray<JamMessage>(Id, nameof(Messages), "SessionId");

        [ApiParent("Session", null, ApiDeleteBehavior.Cascade)]
        public List<JamMemberLink> Links { get; set; } = new();
        [ApiFormat]
        public Task<JamMemberLink[]> GetLinks() => this.ResolveArray<JamMemberLink>(Id, nameof(Links), "SessionId");

        [MaxLength(32)]
        public string Discriminator { get; set; }

        /// <summary>
        /// The site path a friend opens to join: jam/join/&lt;key&gt; (traffic plan 2.3 item 7)
        /// </summary>
        [NotMapped, ApiDocs("The site path a friend opens to join: jam/join/<key> (traffic plan 2.3 item 7)")]
        public string InvitePath => "jam/join/" + Key;

        /// <summary>
        /// Reads the content types from the host's connection options only, loading the host and
        /// then its options.
        /// </summary>
        public async Task<List<string>> GetContentTypes()
        {
            JamConnectionOption[] hostOptions = await (await GetHost()).GetConnectionOptions();
            // A null content type is mapped to "" so it counts as one distinct value; for example,
            // options "audio", "audio" and null give ["audio", ""].
            return hostOptions.Select(c => c.ContentType ?? "").Distinct().ToList();
        }
        public DateTime CreatedAt { get; set; }
        public DateTime? OpenedAt { get; set; }
        public DateTime? ClosedAt { get; set; }

        private string GetMemberId(UserInstall installation, bool isHost)
        {
            // For install "abc" in session "s1", the host id is "abc+s1" and the guest id is
            // "abc|s1". This means an install gets a stable id per session and role, and acting as
            // both host and guest does not collide.
            return installation.Id + (isHost ? '+' : '|') + Id;
        }

        private async Task<JamMember> CreateMember(
            TuneUser user,
            bool isHost,
            UserInstall installation,
            params string[] connectionOptions)
        {
            ushort index = 0;
            // The host is always index 0; a guest is numbered from the guests already resolved, so
            // the first guest gets 1.
            if (!isHost)
                index = (ushort)((await GetGuests()).Length + 1);
            string memberId = GetMemberId(installation, isHost);
            var member = user.Context.CreateModelId<JamMember>(memberId);
            member.User = user;
            member.UserId = user.Id;
            member.DayNum = user.GetDayNumber();

            // This throws ArgumentException when no connection options are given.
            member.SetConnectionOptions(connectionOptions);

            member.MemberState = isHost ? JamMemberState.Host : JamMemberState.GuestWaiting;
            member.Index = index;
            member.Install = installation;
            member.InstallId = installation.Id;
            return member;
        }

        static readonly SemVersion MinimumJamVersion = SemVersion.Parse("0.0.0");

        /// <summary>Join a session, as logged in and as a guest.</summary>
        public static async Task<JoinedJamSession> Join(string key, TuneSession guestSession, Installation install, params string[] connectionOptions)
        {
            await guestSession.RequireMinimumAppVersion(MinimumJamVersion);
            TuneUser guestUser = await guestSession.GetUser();
            // The rest of the join works with the user attached to the upserted install, and the
            // guest session is given that same user.
            var installation = await UserInstall.UpsertUserInstall(guestUser, install);
            guestUser = installation.User;
            guestSession.User = guestUser;
            IZContext context = guestUser.Context;
            // This check runs after the install upsert, so a call with no options still records
            // the install before it throws.
            if (!connectionOptions.Any())
                throw new ArgumentException("No connection options provided");

            // Keys are stored lowercase; lowercasing here also means the error message below shows
            // the normalized key.
            key = key.ToLowerInvariant();
            JamSession session = await context.QueryFor<JamSession>().FilterForOpenSession(key).LoadRequiredDataModelAsync();
            if (session == null)
            {
                // Invalid key..
                throw new ArgumentException($"Invalid key: '{key}'");
            }

            JamMember[] guests = await session.GetGuests();
            string memberId = session.GetMemberId(installation, false);
            // A rejoin from the same install reuses its member, resets its state and takes its
            // new connection options.
            JamMember guest = guests.FirstOrDefault(g => g.Id == memberId);
            if (guest == null)
            {
                // New GUEST
                guest = await session.CreateMember(guestUser, false, installation, connectionOptions);
                session.Guests.Add(guest);
            }
            else
            {
                // Existing guest
                guest.MemberState = JamMemberState.GuestWaiting;
                // A rejoin keeps its member id and index and only resets its state and options.
                guest.SetConnectionOptions(connectionOptions);
            }

            // Only the first join sets OpenedAt; later joins leave it unchanged.
            session.OpenedAt ??= ZEnv.Now;

            // The message is dispatched only after the guest's state and options are set, so it
            // refers to the updated member.
            await context.GetRequiredService<IJamMessageDispatcher>().DispatchMessageType(session, guest, JamMessageType.Join);

            return new JoinedJamSession()
            {
                Context = session.Context,
                Member = guest,
                Session = session
            };
        }


        static bool HasHighCollisionChance(long digits, long numActiveSessions)
        {
            // For 3 digits, 36^3 / 10000 is about 4.67, so 5 or more open sessions count as high;
            // for 4 digits the limit is about 168.
            double numIdentifiableSessions = Math.Pow(36, digits) / 10000;
            return numActiveSessions > numIdentifiableSessions;
        }

        /// <summary>Open a new session, as logged in.</summary>
        public static async Task<JamSession> Create(string type, TuneSession hostSession, Installation install, params string[] connectionOptions)
        {
            await hostSession.RequireMinimumAppVersion(MinimumJamVersion);
            // Drop any existing hosted sessions
            TuneUser hostUser = await hostSession.GetUser();
            // May have been updated from a successful login
            var installation = await UserInstall.UpsertUserInstall(hostUser, install);
            hostUser = installation.User;
            hostSession.User = hostUser;
            IZContext context = hostUser.Context;
            // This marks each open session already hosted by this user as closed at the current
            // time.
            foreach (JamSession existing in
                await context.QueryFor<JamSession>()
                    .Fetch(s => s.Host)
                    .Filter(s => s.Host.UserId == hostUser.Id)
                    .FilterForOpenSession()
                    .LoadDataModelsAsync())
            {
                existing.ClosedAt = ZEnv.Now;
            }
            type = type.ToLowerInvariant();

            JamSession session;
            // The prefix is matched after lowercasing, so "LNL" and "WebRTC-x" both match. An
            // unknown type throws only after the earlier sessions have been closed.
            if (type.StartsWith("lnl")) session = context.CreateModelId<LnlSession>();
            else if (type.StartsWith("webrtc") || type.StartsWith("rtc")) session = context.CreateModelId<WebRtcSession>();
            else throw new ArgumentException("Unknown session type: " + type);

            int keyLength = 3;
            long numActiveSessions = await context.QueryFor<JamSession>().FilterForOpenSession().LoadCountAsync();
            // Lengths are checked from longest to shortest, so the first hit wins. With 200 open
            // sessions, 7, 6 and 5 digits pass but 4 digits (limit about 168) does not, giving
            // keyLength 5; with under 5 open sessions the key stays at 3.
            if (HasHighCollisionChance(7, numActiveSessions)) keyLength = 8;
            else if (HasHighCollisionChance(6, numActiveSessions)) keyLength = 7;
            else if (HasHighCollisionChance(5, numActiveSessions)) keyLength = 6;
            else if (HasHighCollisionChance(4, numActiveSessions)) keyLength = 5;
            else if (HasHighCollisionChance(3, numActiveSessions)) keyLength = 4;

            // The host member gets index 0 and state Host, and HostId mirrors its generated id.
            session.Host = await session.CreateMember(hostUser, true, installation, connectionOptions);
            session.HostId = session.Host.Id;
            // The key is lowercased so that the case-insensitive lookups in Join and
            // FilterForOpenSession can match it.
            session.Key = ModelId.GenerateId(keyLength).ToLowerInvariant();
            await context.Data.AddAsync(session);
            return session;
        }
    }

    /// <summary>
    /// Has no members of its own; Create chooses it for types starting with "webrtc" or "rtc".
    /// </summary>
    public class WebRtcSession : JamSession
    {
        public WebRtcSession() : base()
        {
        }
    }

    /// <summary>
    /// Has no members of its own; Create chooses it for types starting with "lnl".
    /// </summary>
    public class LnlSession : JamSession
    {
        public LnlSession() : base()
        {
        }
    }
}
