/*
 * Stands in for the jam server in memory so a LiteNetLib host and its guests can connect over
 * loopback. Side serves as both the connection delegate and the session API, shares one Server
 * holding the single session and its subscribers, and records the packets it receives. Each test
 * pumps both ends' Update until a condition holds. The tests check that a MIDI packet crosses,
 * that a guest can rejoin from IPv4 and IPv6 loopback, and that a stranger with the wrong key is
 * refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using IZ.P2P.Data;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using Lib.LiteNetLib.Guest;
using Lib.LiteNetLib.Host;
using LiteNetLib;
using LORVOTIA.Logging.SerilogLogging;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Jams.Packets;
using Veldetro.Core.Jams.Packets.Audio;
using Xunit;

namespace Program.Tests.Jams
{
    public class LoopbackJamTests
    {
        private class Option : IZP2PConnectionOption
        {
            /// <summary>
            /// Splits a connection string on ZNetworkInterface.OptionSeparator into content type,
            /// accessibility name, address and port, in that order. Fewer than four parts, an
            /// unknown accessibility name or a port outside 0–65535 throws.
            /// </summary>
            public Option(string text)
            {
                var parts = text.Split(ZNetworkInterface.OptionSeparator);
                ContentType = parts[0];
                Accessibility = Enum.Parse<ZP2PAccessibility>(parts[1]);
                IpAddress = parts[2];
                PortNumber = ushort.Parse(parts[3]);
            }

            public string ContentType { get; }
            public string IpAddress { get; }
            public ushort PortNumber { get; }
            public ZP2PAccessibility Accessibility { get; }
        }

        private class Member : ModelId, IZP2PMember
        {
            /// <summary>
            /// Each connection string the library hands over becomes one Option, in order; index 0
            /// is where the tests read the port from.
            /// </summary>
            public Member(IZContext context, string id, List<string> options) : base(context, id) =>
                P2PConnectionOptions = options.Select(o => (IZP2PConnectionOption)new Option(o)).ToList();

            public List<IZP2PConnectionOption> P2PConnectionOptions { get; }
        }

        private class Session : IZP2PSession<Member>
        {
            public string Key { get; init; }
            public Member Host { get; init; }
        }

        private class Message : IZP2PMessage<Session, Member>
        {
            public Session Session { get; init; }
            public Member Member { get; init; }
            public bool IsNewMember { get; init; }
            /// <summary>
            /// Sessions here never close.
            /// </summary>
            public bool IsSessionClosed => false;
        }

        /// <summary>
        /// Always reports Open; data reaches subscribers only through Server.Push.
        /// </summary>
        private class Subscription : IGraphQlWebSocket<Message>
        {
            public GqlWebSocketState State => GqlWebSocketState.Open;
            public void Update() { }
            public void Dispose() { }
        }

        /// <summary>The server's part: one session, its members' join messages pushed to every subscriber.</summary>
        private class Server
        {
            /// <summary>
            /// Set by CreateSession; JoinSession compares incoming keys against it.
            /// </summary>
            public Session Session;
            public readonly List<IGraphQLWebSocketDelegate<Message>> Subscribers = new();
            /// <summary>When set, join messages wait here, as a subscription's push can reach the host after the guest has dialled it.</summary>
            public List<Message> Late;

            public void Push(Message message)
            {
                // Iterates over a copy, so a subscriber added while a message is being delivered
                // does not break the loop.
                foreach (var subscriber in Subscribers.ToList())
                    subscriber.OnGraphQLWebSocketData(message);
            }
        }

        /// <summary>
        /// One Side per peer. The host and its guests share a Server, which is how a guest's join
        /// message reaches the host's subscription.
        /// </summary>
        private class Side : IZP2PConnectionDelegate<Message, JamPacket, Session, Member>, IZP2PSessionApi<Session, Message, Member>
        {
            private readonly Server _server;
            private readonly string _id;
            /// <summary>
            /// Extra IPv6 addresses offered on the loopback interface; the array is empty unless a
            /// test passes IPv6Loopback.
            /// </summary>
            private readonly IPAddress[] _ipv6;
            public readonly List<(Member, JamPacket)> Received = new();
            /// <summary>
            /// Bind port for the next interface choice; the rejoin test sets it to the port of the
            /// previous connection.
            /// </summary>
            public ushort Port;

            public Side(Server server, string id, params IPAddress[] ipv6)
            {
                _server = server;
                _id = id;
                _ipv6 = ipv6;
                // Each side has its own context, with MessagePacketSerializer registered as the
                // packet serializer and a default logger; received packets carry the receiving
                // side's context.
                Context = new ZContext(new ServiceCollection().AddSingleton<IZPacketSerializer, MessagePacketSerializer>()
                    .BuildServiceProvider(), SerilogZLogBuilder.GetDefault().Build());
            }

            public IZContext Context { get; }
            public IZP2PSessionApi<Session, Message, Member> SessionApi => this;
            public Dictionary<string, Member> Members { get; } = new();
            public Session Session { get; private set; }
            public Member Self { get; private set; }

            public Task<ZNetworkInterface> ChooseNetworkInterface() => Task.FromResult(
                new ZNetworkInterface(Context, "lo", ZNetworkInterfaceType.Loopback, IPAddress.Loopback, _ipv6) { BindPort = Port });

            public ZTask<Session> CreateSession(List<string> connectionStrings)
            {
                Self = new Member(Context, _id, connectionStrings);
                // The key is fixed at JAM42, the code the guests connect with.
                _server.Session = new Session { Key = "JAM42", Host = Self };
                return ZTask.FromResult(_server.Session);
            }

            public ZTask<Session> JoinSession(string key, List<string> connectionStrings)
            {
                // An unknown key, or no session yet, returns a faulted task instead of throwing.
                if (_server.Session?.Key != key) return ZTask.FromException<Session>(new ArgumentException("No jam with that code"));
                Self = new Member(Context, _id, connectionStrings);
                var message = new Message { Session = _server.Session, Member = Self, IsNewMember = true };
                // While Late is set, the join message is held back for the test to push later;
                // otherwise it goes to every subscriber at once.
                if (_server.Late != null) _server.Late.Add(message);
                else _server.Push(message);
                return ZTask.FromResult(_server.Session);
            }

            /// <summary>
            /// Both methods ignore their arguments and return the one session.
            /// </summary>
            public ZTask<Session> LoadSessionByKey(string key) => ZTask.FromResult(_server.Session);
            public ZTask<Session> UpdateGuest(string memberId, bool connected, ushort? ping) => ZTask.FromResult(_server.Session);

            public ZTask<IGraphQlWebSocket<Message>> SubscribeToSession(string key, IGraphQLWebSocketDelegate<Message> webSocketDelegate)
            {
                // Registers the delegate whatever key is given.
                _server.Subscribers.Add(webSocketDelegate);
                return ZTask.FromResult<IGraphQlWebSocket<Message>>(new Subscription());
            }

            public void Reset() { }

            public Task OnSessionUpdated(Session session)
            {
                Session = session;
                return Task.CompletedTask;
            }

            public void OnPacket(Member sender, JamPacket packet)
            {
                // Records sender and packet in arrival order, under a lock on the list.
                lock (Received) Received.Add((sender, packet));
            }

            public void OnConnectionState(ZP2PConnectionState state) { }
            public void OnMemberUpdated(Member member) { }
            public void OnMemberConnected(Member member) { }
            public void OnMemberDisconnected(Member member) { }
            public void OnMemberPing(Member member, ushort ping) { }
            public void OnRemoteClosed(P2PCloseReason reason) { }
        }

        /// <summary>
        /// Runs every update and then waits 10 ms, for at most 500 rounds (about five seconds plus
        /// update time). It returns quietly on timeout, so the asserts that follow are what report
        /// the failure.
        /// </summary>
        private static async Task Pump(Func<bool> done, params Action[] updates)
        {
            for (var i = 0; i < 500 && !done(); i++)
            {
                foreach (var update in updates) update();
                await Task.Delay(10);
            }
        }

        [Fact]
        public async Task HostAndGuestOnLoopbackExchangeAMidiPacket()
        {
            var server = new Server();
            var hostSide = new Side(server, "host");
            var guestSide = new Side(server, "guest");
            using var host = new LnlHost<Message, JamPacket, Session, Member>(hostSide);
            using var guest = new LnlGuest<Message, JamPacket, Session, Member>(guestSide);

            await host.StartHosting();
            var joining = guest.Connect("JAM42");
            // Waits for both the join task and the host's view of the guest; awaiting joining
            // afterwards rethrows any join failure.
            await Pump(() => joining.IsCompleted && host.IsMemberConnected("guest"), host.Update, guest.Update);
            await joining;
            Assert.True(host.IsMemberConnected("guest"));

            await host.SendPacket(new MidiPacket
            {
                Context = hostSide.Context, InstrumentIndex = 1, Command = MidiCommand.NoteOn, Data1 = 60, Data2 = 100,
            });
            await Pump(() => guestSide.Received.Count > 0, host.Update, guest.Update);

            var (sender, packet) = Assert.Single(guestSide.Received);
            Assert.Equal("host", sender.Id);
            var midi = Assert.IsType<MidiPacket>(packet);
            // Compares the fields as one tuple; the casts match the packet's byte and ushort
            // fields.
            Assert.Equal((MidiCommand.NoteOn, (byte)60, (byte)100, (ushort)1), (midi.Command, midi.Data1, midi.Data2, midi.InstrumentIndex));
            // The received packet carries the guest side's own context, not the sender's.
            Assert.Same(guestSide.Context, midi.Context);
        }

        [Fact]
        public async Task AGuestThatLeavesAndJoinsAgainFromBothAddressesIsHeardByTheHost()
        {
            var server = new Server();
            // Both sides also offer IPv6 loopback, giving each peer two addresses.
            var hostSide = new Side(server, "host", IPAddress.IPv6Loopback);
            var guestSide = new Side(server, "guest", IPAddress.IPv6Loopback);
            using var host = new LnlHost<Message, JamPacket, Session, Member>(hostSide);
            await host.StartHosting();
            // Disposing the first guest leaves the session; the host is then pumped until it drops
            // the guest.
            using (var first = new LnlGuest<Message, JamPacket, Session, Member>(guestSide))
            {
                var joining = first.Connect("JAM42");
                await Pump(() => joining.IsCompleted && host.IsMemberConnected("guest"), host.Update, first.Update);
                await joining;
            }
            await Pump(() => !host.IsMemberConnected("guest"), host.Update);
            Assert.False(host.IsMemberConnected("guest"));

            // The new guest binds the port of its earlier first connection option, read from Self
            // as the first join left it.
            guestSide.Port = ((Option)guestSide.Self.P2PConnectionOptions[0]).PortNumber;
            // Holds back the rejoin message, so the guest dials before the host hears of it.
            server.Late = new List<Message>();
            using var again = new LnlGuest<Message, JamPacket, Session, Member>(guestSide);
            var rejoining = again.Connect("JAM42");
            await Pump(() => rejoining.IsCompleted && host.IsMemberConnected("guest"), host.Update, again.Update);
            await rejoining;
            // One second of pumping on both ends before the held join message is delivered.
            var bothAddresses = DateTime.UtcNow.AddSeconds(1);
            await Pump(() => DateTime.UtcNow > bothAddresses, host.Update, again.Update);
            // Delivers the held join messages to the host's subscription now.
            server.Late.ForEach(server.Push);
            await again.SendPacket(new MidiPacket
            {
                Context = guestSide.Context, InstrumentIndex = 1, Command = MidiCommand.NoteOn, Data1 = 64, Data2 = 90,
            });
            await Pump(() => hostSide.Received.Count > 0, host.Update, again.Update);

            var (sender, packet) = Assert.Single(hostSide.Received);
            Assert.Equal("guest", sender.Id);
            Assert.Equal((byte)64, Assert.IsType<MidiPacket>(packet).Data1);
        }

        [Fact]
        public async Task APeerWithoutTheSessionKeyIsRejected()
        {
            var hostSide = new Side(new Server(), "host");
            using var host = new LnlHost<Message, JamPacket, Session, Member>(hostSide);
            await host.StartHosting();
            // The port the host bound, read from its first connection option.
            var port = ((Option)hostSide.Self.P2PConnectionOptions[0]).PortNumber;

            DisconnectReason? reason = null;
            var listener = new EventBasedNetListener();
            listener.PeerDisconnectedEvent += (_, info) => reason = info.Reason;
            var stranger = new NetManager(listener);
            stranger.Start();
            // Connects with the key WRONG instead of the session key; PollEvents in the pump
            // raises the disconnect event on this thread.
            stranger.Connect("127.0.0.1", port, "WRONG");
            await Pump(() => reason != null, host.Update, stranger.PollEvents);
            stranger.Stop();

            // The host refuses the connection, so the reason is ConnectionRejected rather than a
            // timeout.
            Assert.Equal(DisconnectReason.ConnectionRejected, reason);
        }
    }
}
