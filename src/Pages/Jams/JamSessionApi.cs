/*
 * Keeps a client-side copy of a jam session in step with GraphQL mutations, queries and a
 * subscription. Create, join, link and guest updates each return a session snapshot that goes
 * through UpdateSession. UpdateSession replaces Session, refreshes Self, passes every member to
 * UpdateMember and records this member's outgoing links. UpdateMember keeps Members and
 * ActiveOtherMembers current and tells the controller's active jam controller when another member
 * joins or leaves. Self must be set before UpdateSession can process members and links. Reset
 * clears the cached state, and Dispose calls it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.P2P.Shared;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Pages.Jams
{
    public class
        JamSessionApi : LogicBase, IZP2PSessionApi<JamSession, JamMessage, JamMember>
    {
        private readonly JamSessionController _controller;

        /// <summary>
        /// Keyed by member id. Includes the local member and disconnected guests.
        /// </summary>
        public Dictionary<string, JamMember> Members { get; } = new();

        public JamSession Session { get; private set; }
        public JamMember Self { get; private set; }

        public List<JamMember> ActiveMembers
            => Members.Values
                .Where(m => m.MemberState != JamMemberState.GuestDisconnected)
                .ToList();

        /// <summary>
        /// Links from the local member, keyed by target member id. Entries are only overwritten,
        /// and are cleared only in Reset.
        /// </summary>
        private readonly Dictionary<string, JamMemberLink> _links = new();
        /// <summary>
        /// Other members that are not GuestDisconnected. Whether an id is present here decides
        /// whether UpdateMember raises a join or a leave callback.
        /// </summary>
        public readonly Dictionary<string, JamMember> ActiveOtherMembers = new();

        public int PortOffset => _controller.PortOffset;

        public Lib.TuneUnity Tune => _controller.Tune;

        public bool IsHost { get; private set; }

        /// <summary>
        /// Takes the maximum over all of the session's links, not just the local member's, and
        /// counts a missing ping as 0. Returns null when there is no session or it has no links.
        /// </summary>
        public ushort? HighestPing
            => Session?.Links.Any() ?? false
                ? Session.Links.Select(l => l.Ping ?? 0).Max()
                : null;

        public JamSessionApi(JamSessionController controller) : base(controller.Context)
        {
            _controller = controller;
        }

        public async Task UpdateMember(JamMember member)
        {
            Members[member.Id] = member;
            // The local member is stored but left out of join and leave tracking, so the
            // controller never gets callbacks about itself.
            if (member.Id == Self?.Id)
            {
                return;
            }

            if (member.MemberState == JamMemberState.GuestDisconnected)
            {
                // Remove succeeds only for a member that was active, so repeated disconnected
                // snapshots raise OnMemberLeft once.
                if (ActiveOtherMembers.Remove(member.Id))
                {
                    if (_controller.ActiveJamController != null)
                    {
                        await _controller.ActiveJamController.OnMemberLeft(member);
                    }
                }
            }
            else
            {
                // Checked before the assignment, so later snapshots of an already active member
                // refresh the stored object without raising OnMemberJoined again.
                bool joined = !ActiveOtherMembers.ContainsKey(member.Id);
                ActiveOtherMembers[member.Id] = member;
                if (joined)
                {
                    if (_controller.ActiveJamController != null)
                    {
                        await _controller.ActiveJamController.OnMemberJoined(member);
                    }
                }
            }
        }

        public async Task<JamSession> UpdateSession(JamSession session)
        {
            Session = session;
            
            // Until Self is known, only Session is stored. Members and links are not processed.
            if (Self == null)
            {
                return session;
            }

            JamMember self = session.Members.FirstOrDefault(m => m.Id == Self.Id);
            // If the snapshot lacks the local member, the previous Self is kept and still used to
            // filter links.
            if (self == null)
            {
                ZContexts.Warning(Log,
                    "[JAM] session did not contain member {id} among {members}", Self.Id,
                    session.Members.Select(m => m.Id + " (" + m.UserId + ")"));
            }
            else
            {
                Self = self;
            }

            foreach (JamMember m in session.Members)
            {
                await UpdateMember(m);
            }

            foreach (JamMemberLink link in session.Links)
            {
                // A newer link to the same target overwrites the older one.
                if (link.FromMemberId == Self.Id)
                {
                    _links[link.ToMemberId] = link;
                }
            }

            return session;
        }

        public async ZTask<JamSession> JoinSession(string key, List<string> connectionStrings)
        {
            IsHost = false;
            JoinedJamSession session = 
                await ZContexts.BeginRequest<JamMutation>(Context).JoinJamSession(key,
                    Tune.Install, connectionStrings).Execute();
            // Set before UpdateSession, which skips member and link processing while Self is null.
            Self = session.Member;
            
            ZContexts.Information(Log, "[JAM] joined as member {member}", Self);

            return await UpdateSession(session.Session);
        }

        public async ZTask<JamSession> CreateSession(List<string> connectionStrings)
        {
            IsHost = true;
            JamSession session =
                await ZContexts.BeginRequest<JamMutation>(Context).CreateJamSession("LnlSession",
                    Tune.Install, connectionStrings).Execute();

            Self = session.Host;

            return await UpdateSession(session);
        }

        public ushort? GetMemberPing(string toMemberId)
        {
            // Ping to the local member is 0. A member with no recorded link gives null.
            if (toMemberId == Self?.Id)
            {
                return 0;
            }
            if (!_links.TryGetValue(toMemberId, out JamMemberLink link))
            {
                return null;
            }

            return link.Ping;
        }

        public ushort? GetMemberAudioDelay(string toMemberId)
        {
            ushort? ping = GetMemberPing(toMemberId);
            if (ping == null)
            {
                return null;
            }

            // The sum is computed as a long and then halved. For example, ping 40, buffer 20 and
            // period 10 give 70, so the delay is 35.
            long delay = ping.Value + Tune.Me.Prefs.AudioOutputBufferSize 
                                      + Tune.Me.Prefs.AudioUpdatePeriod;
            return (ushort)(delay / 2);
        }

        public async Task<JamSession> UpdateMemberLink(string memberId, int ping)
        {
            ushort? prevPing = GetMemberPing(memberId);
            
            // The server's returned snapshot replaces the local state, which refreshes _links with
            // the new ping.
            JamSession session = await ZContexts.BeginRequest<JamMutation>(Context)
                .UpdateJamSessionMemberLink(Session.Key, Self.Id, memberId, ping)
                .Execute();
            return await UpdateSession(session);
        }

        public ZTask<JamSession> LoadSessionByKey(string key)
        {
            return ZContexts.BeginRequest<JamQuery>(Context).GetJamSession(key)
                .Execute();
        }

        public async Task Disconnect(bool intentional)
        {
            // With no session, the server is not contacted and OnQuitSession is not called.
            if (Session == null)
            {
                return;
            }

            // A host closes the whole session, while a guest only leaves it.
            if (IsHost)
            {
                await ZContexts.BeginRequest<JamMutation>(Context).CloseJamSession(Session.Key)
                    .Execute();
            }
            else
            {
                await ZContexts.BeginRequest<JamMutation>(Context).LeaveJamSession(Session.Key)
                    .Execute();
            }
            _controller.OnQuitSession(intentional);
        }

        public async Task ForceGuestState(string memberId, JamMemberState state)
        {
            if (!Members.TryGetValue(memberId, out JamMember member))
            {
                return;
            }

            // The host's state is never changed here. An unchanged state returns early, so no
            // duplicate join or leave callbacks fire.
            if (member.MemberState == JamMemberState.Host || member.MemberState == state)
            {
                return;
            }
            member.MemberState = state;
            await UpdateMember(member);
        }

        public async ZTask<JamSession> UpdateGuest(string memberId, bool connected, ushort? ping)
        {
            JamMemberState state = connected 
                ? JamMemberState.GuestConnected : JamMemberState.GuestDisconnected;
            // The local state changes first, so callbacks fire before the server round trip. When
            // the returned snapshot is applied later, UpdateMember finds nothing new to report.
            await ForceGuestState(memberId, state);
            
            // A missing ping is sent as -1.
            JamSession session = await ZContexts.BeginRequest<JamMutation>(Context).UpdateJamSessionMember(
                Session.Key, memberId, state, ping ?? -1).Execute();

            return await UpdateSession(session);
        }

        public void Reset()
        {
            // IsHost is not cleared here. It is set again by the next create or join.
            Self = null;
            Session = null;
            Members.Clear();
            ActiveOtherMembers.Clear();
            _links.Clear();
        }

        public ZTask<IGraphQlWebSocket<JamMessage>> SubscribeToSession(string key,
            IGraphQLWebSocketDelegate<JamMessage> webSocketDelegate)
        {
            return ZContexts.BeginRequest<JamSubscription>(Context).JamSession(key)
                .Subscribe(webSocketDelegate);
        }

        public override void Dispose()
        {
            // Clears the cached session state before the base class disposes.
            Reset();
            base.Dispose();
        }
    }
}
