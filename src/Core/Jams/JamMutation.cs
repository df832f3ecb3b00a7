/*
 * Exposes the jam-session mutations for signed-in virtual users: creating and joining sessions,
 * reporting member state and pings, and leaving or closing. Each runs inside Result under its
 * method name and arguments, loads the session by key and checks that the caller owns the member
 * it touches. Updates, links, leaving and closing go through Dispatch, which saves and then hands
 * the session, the acting member and a message type to the jam message dispatcher. SetState is
 * where connection time is counted, so every disconnect path passes through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using Veldetro.Core.Auth;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Jams
{
    /// <summary>Opening, joining, updating and closing jam sessions; each change is sent to the members.</summary>
    public class JamMutation : ZMutationBase
    {
        public JamMutation(IZContext context) : base(context)
        {
        }

        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<JamSession> CreateJamSession(string type, Installation install, List<string> connectionOptions = null)
        {
            return Result(nameof(CreateJamSession), async p =>
            {
                // A missing options list becomes an empty array. Create and join both save
                // directly and do not call Dispatch.
                JamSession session = await JamSession.Create(type, CurrentSession(), install,
                    (connectionOptions ?? new List<string>()).ToArray());
                await Context.Data.SaveAsync();
                return session;
            }, type, install, connectionOptions);
        }

        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<JoinedJamSession> JoinJamSession(string key, Installation install, List<string> connectionOptions = null)
        {
            return Result(nameof(JoinJamSession), async p =>
            {
                JoinedJamSession joined = await JamSession.Join(key, CurrentSession(), install,
                    (connectionOptions ?? new List<string>()).ToArray());
                await Context.Data.SaveAsync();
                return joined;
            }, key, install, connectionOptions);
        }

        /// <summary>The state and ping of one of the caller's members, or of a guest of a session the caller hosts; connected time is counted on disconnect.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<JamSession> UpdateJamSessionMember(string key, string memberId, JamMemberState state, int ping)
        {
            return Result(nameof(UpdateJamSessionMember), async p =>
            {
                // The session is loaded as a guest, so any member can reach it. OwnMember with
                // orHostedGuest set then lets the host update any member, while others may only
                // update their own.
                JamSession session = await Context.QueryFor<JamSession>().LoadAsGuest(key);
                JamMember member = OwnMember(session, memberId, true);
                SetState(member, state);
                member.Ping = ToPing(ping);
                await Dispatch(session, member, JamMessageType.Update);
                return session;
            }, key, memberId, state, ping);
        }

        /// <summary>The ping from one of the caller's members to another member.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<JamSession> UpdateJamSessionMemberLink(string key, string currentMemberId, string otherMemberId, int ping)
        {
            return Result(nameof(UpdateJamSessionMemberLink), async p =>
            {
                // The sender must be one of the caller's own members, with no host exception here;
                // the receiver can be any member of the session.
                JamSession session = await Context.QueryFor<JamSession>().LoadAsGuest(key);
                JamMember from = OwnMember(session, currentMemberId);
                JamMember to = session.Members.FirstOrDefault(m => m.Id == otherMemberId)
                    ?? throw new NotFoundZException(Context, "Jam member not found");
                // There is one link per ordered pair. An existing from-to link is reused; a
                // missing one is added to the session and the context, then saved by Dispatch.
                JamMemberLink link = session.Links.FirstOrDefault(l => l.FromMemberId == from.Id && l.ToMemberId == to.Id);
                if (link == null)
                {
                    link = Context.CreateModelId<JamMemberLink>();
                    link.FromMember = from;
                    link.FromMemberId = from.Id;
                    link.ToMember = to;
                    link.ToMemberId = to.Id;
                    link.Session = session;
                    link.SessionId = session.Id;
                    link.CreatedAt = ZEnv.Now;
                    session.Links.Add(link);
                    await Context.Data.AddAsync(link);
                }
                link.Ping = ToPing(ping);
                link.UpdatedAt = ZEnv.Now;
                await Dispatch(session, from, JamMessageType.Link);
                return session;
            }, key, currentMemberId, otherMemberId, ping);
        }

        /// <summary>Closes a session the caller hosts.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<JamSession> CloseJamSession(string key)
        {
            return Result(nameof(CloseJamSession), async p => await Close(await Context.QueryFor<JamSession>().LoadAsHost(key)), key);
        }

        /// <summary>The caller's guests leave the session; a host leaving closes it.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<JamSession> LeaveJamSession(string key)
        {
            return Result(nameof(LeaveJamSession), async p =>
            {
                JamSession session = await Context.QueryFor<JamSession>().LoadAsGuest(key);
                string userId = ZContexts.CurrentUserId(Context);
                // A host leaving closes the whole session. A guest user leaves with all of their
                // guest members, each sending its own Update message.
                if (session.Host?.UserId == userId)
                {
                    return await Close(session);
                }
                List<JamMember> own = session.Guests.Where(g => g.UserId == userId).ToList();
                if (own.Count == 0)
                {
                    // A caller with no guest member in the session gets the same not-found message
                    // as for a session that is missing.
                    throw new NotFoundZException(Context, JamQuery.NotFoundMessage);
                }
                foreach (JamMember guest in own)
                {
                    SetState(guest, JamMemberState.GuestDisconnected);
                    await Dispatch(session, guest, JamMessageType.Update);
                }
                return session;
            }, key);
        }

        /// <summary>
        /// Fails with AuthenticationException before any data changes when the identity carries no
        /// TuneSession.
        /// </summary>
        private TuneSession CurrentSession() =>
            Context.CurrentIdentity?.UserSession as TuneSession
            ?? throw new System.Security.Authentication.AuthenticationException("A jam needs a signed-in session");

        private JamMember OwnMember(JamSession session, string memberId, bool orHostedGuest = false)
        {
            JamMember member = session.Members.FirstOrDefault(m => m.Id == memberId)
                ?? throw new NotFoundZException(Context, "Jam member not found");
            // The ownership check is skipped only when orHostedGuest is set and the caller hosts
            // the session.
            if (!orHostedGuest || session.Host?.UserId != ZContexts.CurrentUserId(Context))
                Context.CheckCurrentUserId(member.UserId);
            return member;
        }

        private static void SetState(JamMember member, JamMemberState state)
        {
            // A disconnect adds the elapsed time to MinutesConnected and stops the clock:
            // connecting at 10:00 and disconnecting at 10:25 adds 25 minutes. A second disconnect
            // finds ConnectedAt null and adds nothing.
            if (state == JamMemberState.GuestDisconnected && member.ConnectedAt != null)
            {
                member.MinutesConnected += (ZEnv.Now - member.ConnectedAt.Value).TotalMinutes;
                member.ConnectedAt = null;
                member.DisconnectedAt = ZEnv.Now;
            }
            else if (state != JamMemberState.GuestDisconnected && state != JamMemberState.GuestWaiting)
            {
                // Other active states start the clock only if it is not already running, so
                // repeated updates do not reset it. GuestWaiting leaves the clock as it is.
                member.ConnectedAt ??= ZEnv.Now;
            }
            member.MemberState = state;
        }

        /// <summary>
        /// A negative ping clears the value to null. Larger values are capped, so 70000 becomes
        /// 65535.
        /// </summary>
        private static ushort? ToPing(int ping) => ping < 0 ? null : (ushort)Math.Min(ping, ushort.MaxValue);

        private async Task<JamSession> Close(JamSession session)
        {
            session.ClosedAt = ZEnv.Now;
            // Only members whose clock is running are disconnected, so members who were already
            // disconnected keep their totals.
            foreach (JamMember member in session.Members.Where(m => m?.ConnectedAt != null))
            {
                SetState(member, JamMemberState.GuestDisconnected);
            }
            await Dispatch(session, session.Host, JamMessageType.Close);
            return session;
        }

        private async Task Dispatch(JamSession session, JamMember member, JamMessageType type)
        {
            // The save comes before the message, so a failed save stops the message from being
            // sent.
            await Context.Data.SaveAsync();
            await ZContexts.GetRequiredService<IJamMessageDispatcher>(Context).DispatchMessageType(session, member, type);
        }
    }
}
