/*
 * Runs jam sessions against one in-process StandInServer that the JamServer fixture starts for the
 * whole collection and disposes at the end. Side plays both the peer-connection delegate and the
 * session API: it creates, joins, loads and updates sessions through GraphQL calls to that server
 * and records the packets it receives. LnlHost and LnlGuest drive the peer link, and MainThread
 * pumps their awaited continuations and Update frames on one thread. The full join test has a
 * required order: the host starts hosting, the guest connects with the session key, then the test
 * waits for the host to see the guest before packets flow.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using IZ.Client;
using IZ.Client.Queries;
using IZ.Core.Api;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using Lib.LiteNetLib.Guest;
using Lib.LiteNetLib.Host;
using Lib.Networking.WebSockets;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Types;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Jams
{
    public sealed class JamServer : IDisposable
    {
        public StandInServer Server { get; } = new StandInServer(new ServerSettings { Port = 0 }, new TuneTypeMap());

        public JamServer()
        {
            // The server is started once, when xUnit builds the collection fixture.
            Server.Start();
        }

        public void Dispose() => Server.Dispose();
    }

    /// <summary>
    /// Every test class marked with this collection shares the single JamServer, and xUnit runs
    /// those tests one after another.
    /// </summary>
    [CollectionDefinition(nameof(JamServer))]
    public class JamServerCollection : ICollectionFixture<JamServer>
    {
    }

    /// <summary>A side joins through the server stand-in's jam operations and jamSession subscription.</summary>
    [Collection(nameof(JamServer))]
    public class ServerJamTests
    {
        /// <summary>What the jam screen's controller and its session API do for one side, less the screen.</summary>
        internal class Side : IZP2PConnectionDelegate<JamMessage, JamPacket, JamSession, JamMember>,
            IZP2PSessionApi<JamSession, JamMessage, JamMember>
        {
            public Side(string origin, IZTypeMap typeMap, string clientId)
            {
                // The socket builder is set through the type, not this instance, so each new Side
                // sets it again for every caller.
                ZQueries.SetSocketBuilder(UnityWebSocket.Create);
                // The context is declared before it is assigned so that the IServerConnection
                // factory can capture it. The factory runs only when resolved, by which time the
                // context is set.
                IZContext context = null;
                var app = new ServerApp(origin, null) { ClientId = clientId };
                context = new ZContext(new ServiceCollection()
                    .AddSingleton<ZApp>(app)
                    .AddSingleton<IZTypeMap>(typeMap)
                    .AddSingleton<IZPacketSerializer, MessagePacketSerializer>()
                    .AddSingleton<IServerConnection>(_ => new GraphServerConnection(context, new Server.ServerTests.FormConnection(app.Gql, clientId, null)))
                    .BuildServiceProvider(), null);
                Context = context;
                // The installation uses the client id as its name as well, which keeps each side
                // distinct on the server.
                Install = new Installation { ClientId = clientId, Name = clientId, Version = "1.0.0" };
            }

            public IZContext Context { get; }
            public Installation Install { get; }
            public IZP2PSessionApi<JamSession, JamMessage, JamMember> SessionApi => this;
            public Dictionary<string, JamMember> Members { get; } = new();
            public JamSession Session { get; private set; }
            public JamMember Self { get; private set; }

            /// <summary>
            /// Every side connects over the loopback interface.
            /// </summary>
            public Task<ZNetworkInterface> ChooseNetworkInterface() => Task.FromResult(
                new ZNetworkInterface(Context, "lo", ZNetworkInterfaceType.Loopback, IPAddress.Loopback, Array.Empty<IPAddress>()));

            public async ZTask<JamSession> CreateSession(List<string> connectionStrings)
            {
                JamSession session = await Context.BeginRequest<JamMutation>().CreateJamSession("LnlSession", Install, connectionStrings).Execute();
                // The creating side becomes the session's host member.
                Self = session.Host;
                return session;
            }

            public async ZTask<JamSession> JoinSession(string key, List<string> connectionStrings)
            {
                JoinedJamSession joined = await Context.BeginRequest<JamMutation>().JoinJamSession(key, Install, connectionStrings).Execute();
                Self = joined.Member;
                return joined.Session;
            }

            public ZTask<JamSession> LoadSessionByKey(string key) => Context.BeginRequest<JamQuery>().GetJamSession(key).Execute();

            /// <summary>
            /// Session must already be set by OnSessionUpdated. A missing ping is sent as -1.
            /// </summary>
            public ZTask<JamSession> UpdateGuest(string memberId, bool connected, ushort? ping) =>
                Context.BeginRequest<JamMutation>().UpdateJamSessionMember(Session.Key, memberId,
                    connected ? JamMemberState.GuestConnected : JamMemberState.GuestDisconnected, ping ?? -1).Execute();

            public ZTask<IGraphQlWebSocket<JamMessage>> SubscribeToSession(string key, IGraphQLWebSocketDelegate<JamMessage> webSocketDelegate) =>
                Context.BeginRequest<JamSubscription>().JamSession(key).Subscribe(webSocketDelegate);

            public void Reset()
            {
                Self = null;
                Session = null;
                Members.Clear();
            }

            public Task OnSessionUpdated(JamSession session)
            {
                Session = session;
                // Self is refreshed from the member with the same id. If there is no match, or no
                // Self yet, the previous value is kept.
                Self = session.Members.FirstOrDefault(m => m.Id == Self?.Id) ?? Self;
                foreach (JamMember member in session.Members)
                {
                    // Members are added or overwritten by id and are only removed by Reset.
                    Members[member.Id] = member;
                }
                return Task.CompletedTask;
            }

            public readonly List<(JamMember, JamPacket)> Received = new();

            public void OnPacket(JamMember sender, JamPacket packet)
            {
                // Packets may arrive off the test thread, so appends are made under a lock on the
                // list.
                lock (Received) Received.Add((sender, packet));
            }

            public void OnConnectionState(ZP2PConnectionState state) { }
            public void OnMemberUpdated(JamMember member) { }
            public void OnMemberConnected(JamMember member) { }
            public void OnMemberDisconnected(JamMember member) { }
            public void OnMemberPing(JamMember member, ushort ping) { }
            public void OnRemoteClosed(P2PCloseReason reason) { }
        }

        private readonly StandInServer _server;

        public ServerJamTests(JamServer server)
        {
            _server = server.Server;
        }

        /// <summary>
        /// The app's main thread: the work's continuations and each side's frame run here in turn,
        /// as a jam screen updates its sides, until the work is done.
        /// </summary>
        internal sealed class MainThread : SynchronizationContext
        {
            /// <summary>
            /// Post can be called from any thread, so posted callbacks go into a concurrent queue
            /// until Run drains them.
            /// </summary>
            private readonly ConcurrentQueue<(SendOrPostCallback, object)> _posted = new();
            private readonly Action[] _frames;

            public MainThread(params Action[] frames) => _frames = frames;

            public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue((d, state));

            /// <summary>
            /// This is installed as the current context before work starts, so every await inside
            /// work resumes through the queue. Each pass runs all queued callbacks, then every
            /// frame, then sleeps 1 ms, for at most two minutes. GetResult rethrows the work's
            /// failure, and the previous context is restored even on timeout.
            /// </summary>
            public void Run(Func<Task> work)
            {
                SynchronizationContext previous = Current;
                SetSynchronizationContext(this);
                try
                {
                    Task done = work();
                    for (DateTime deadline = DateTime.UtcNow.AddMinutes(2); !done.IsCompleted && DateTime.UtcNow < deadline; Thread.Sleep(1))
                    {
                        while (_posted.TryDequeue(out var posted)) posted.Item1(posted.Item2);
                        foreach (Action frame in _frames) frame();
                    }
                    Assert.True(done.IsCompleted, "timed out");
                    done.GetAwaiter().GetResult();
                }
                finally
                {
                    SetSynchronizationContext(previous);
                }
            }

            /// <summary>
            /// The condition is polled from inside the same loop, so frames keep running while the
            /// test waits.
            /// </summary>
            public void Until(Func<bool> condition) => Run(() => ZTask.WaitUntil(condition).AsTask());
        }

        /// <summary>
        /// A note-on for instrument index 2 at velocity 90, tagged with the sending side's context.
        /// </summary>
        private static MidiPacket Note(Side from, byte note) => new MidiPacket
        {
            Context = from.Context, InstrumentIndex = 2, Command = MidiCommand.NoteOn, Data1 = note, Data2 = 90,
        };

        private static void AssertHeard(Side receiver, Side sender, byte note)
        {
            // The receiver must hold exactly one packet, and it must come from the sender's member
            // id.
            var (from, packet) = Assert.Single(receiver.Received);
            Assert.Equal(sender.Self.Id, from.Id);
            var midi = Assert.IsType<MidiPacket>(packet);
            Assert.Equal((MidiCommand.NoteOn, note, (byte)90, (ushort)2), (midi.Command, midi.Data1, midi.Data2, midi.InstrumentIndex));
        }

        [Fact]
        public void AGuestJoinsAHostThroughTheServerAndEachHearsTheOthersNote()
        {
            var hostSide = new Side(_server.Origin, _server.TypeMap, "jam-host");
            var guestSide = new Side(_server.Origin, _server.TypeMap, "jam-guest");
            using var host = new LnlHost<JamMessage, JamPacket, JamSession, JamMember>(hostSide);
            using var guest = new LnlGuest<JamMessage, JamPacket, JamSession, JamMember>(guestSide);
            var main = new MainThread(host.Update, guest.Update);

            main.Run(() => host.StartHosting());
            // hostSide.Session.Key can only be read after StartHosting has completed and the
            // session update has set Session.
            main.Run(() => guest.Connect(hostSide.Session.Key));
            // Packets are only sent once the host reports the guest's member as connected.
            main.Until(() => host.IsMemberConnected(guestSide.Self.Id));

            main.Run(() => host.SendPacket(Note(hostSide, 64)));
            main.Run(() => guest.SendPacket(Note(guestSide, 67)));
            // The test waits until each side has received something before checking exactly what
            // it heard.
            main.Until(() => guestSide.Received.Count > 0 && hostSide.Received.Count > 0);

            AssertHeard(guestSide, hostSide, 64);
            AssertHeard(hostSide, guestSide, 67);
        }

        [Fact]
        public async Task AGuestRejoiningFromTheSameInstallIsReachedOnItsNewAddress()
        {
            var hostSide = new Side(_server.Origin, _server.TypeMap, "jam-rejoin-host");
            var guestSide = new Side(_server.Origin, _server.TypeMap, "jam-rejoin-guest");
            JamSession session = await hostSide.CreateSession(new List<string> { "lnl|Loopback|127.0.0.1|5000" });

            // The same installation joins twice, each time with different connection options.
            await guestSide.JoinSession(session.Key, new List<string> { "lnl|Local|192.168.1.20|5001" });
            await guestSide.JoinSession(session.Key, new List<string> { "lnl|Local|10.0.0.7|5002" });

            JamSession loaded = await hostSide.LoadSessionByKey(session.Key);
            JamMember guest = Assert.Single(loaded.Guests);
            // Only one guest entry remains, and it carries only the options from the latest join.
            Assert.Equal(new[] { "lnl|Local|10.0.0.7|5002" }, guest.ConnectionOptions.Select(o => o.ToString()));
        }

        [Fact]
        public async Task AWrongJoinCodeFailsTheJoinWithTheMessageTheScreenShows()
        {
            var guestSide = new Side(_server.Origin, _server.TypeMap, "jam-lost");
            using var guest = new LnlGuest<JamMessage, JamPacket, JamSession, JamMember>(guestSide);

            // An unknown key surfaces the server's not-found message as the exception text, and
            // the guest ends up Closed.
            var error = await Assert.ThrowsAnyAsync<Exception>(() => guest.Connect("zzzz"));
            Assert.Equal("JamSession not found", error.Message);
            Assert.Equal(ZP2PConnectionState.Closed, guest.ConnectionState);
        }
    }
}
