/*
 * Drives the in-session jam view. It tracks the other members, loads a device for each member
 * instrument, routes incoming packets, and keeps a video connection and texture for each member.
 * Session events arrive through OnMemberJoined, OnMemberConnected, OnMemberLeft, OnMemberPing and
 * OnPacket. State for each member lives in dictionaries keyed by member Id and is torn down in
 * OnMemberLeft. OnPacket drops repeated sequence numbers, hands MIDI and wave packets to delayed
 * playback, and passes video signaling to the member's WebRTC connection, queueing it until
 * OnMemberJoined creates that connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.P2P.Shared;
using Lib;
using Lib.Behaviours;
using Pages.Jams.WebRtc;
using Serilog;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Jams.Packets.Video;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Jams
{
    public class ActiveJamController : TuneUiController
    {
        #region Fields

        public readonly JamVideoFeed VideoFeed;

        private readonly Label _pingField;
        private readonly Label _keyField;

        private readonly Button _shareBtn;
        private readonly Button _disconnectBtn;

        private readonly Members.JamMemberListController _memberList;

        /// <summary>
        /// Sequence numbers already seen from each sender, which OnPacket uses to drop duplicates;
        /// a member's entry is removed when that member leaves.
        /// </summary>
        private readonly Dictionary<string, List<ulong>> _receivedPackets = new Dictionary<string, List<ulong>>();
        private readonly Dictionary<string, List<JamInstrumentDevice>> _memberInstruments = new Dictionary<string, List<JamInstrumentDevice>>();
        private readonly Dictionary<string, IWebRtcVideoConnection> _videoConnections = new Dictionary<string, IWebRtcVideoConnection>();
        private readonly Dictionary<string, Texture> _memberTextures = new Dictionary<string, Texture>();
        /// <summary>
        /// Offer and candidate packets that arrived before the sender's video connection existed,
        /// replayed in arrival order by OnMemberJoined.
        /// </summary>
        private readonly Dictionary<string, List<JamPacket>> _pendingVideoPackets = new Dictionary<string, List<JamPacket>>();

        /// <summary>
        /// Outgoing sequence counter shared by every packet this controller sends, whether
        /// broadcast or addressed to one member.
        /// </summary>
        private ulong _seq;

        #endregion

        #region Properties

        public JamSessionController Controller { get; }
        public JamSessionApi Api => Controller.Api;
        public IZP2P<JamMessage, JamPacket, JamSession, JamMember> Jam => Controller.Jam;

        private JamMember Self => Api.Self;
        private JamSession Session => Jam.Session;
        public bool IsMemberListHoriz => false;

        #endregion

        #region Commands

        public List<JamInstrumentDevice> GetInstrumentsForMember(string memberId)
        {
            return !_memberInstruments.TryGetValue(memberId, out var list) ? null : list;
        }

        private void OnClickedDisconnect()
        {
            Api.Disconnect(true).Forget();
        }

        public Texture GetMemberVideoTexture(string memberId)
        {
            return !_memberTextures.TryGetValue(memberId, out var texture) ? null : texture;
        }

        public void SetMemberVideoTexture(string memberId, Texture texture)
        {
            // A null or destroyed Unity texture is falsy, so clearing a member's video removes the
            // entry and GetMemberVideoTexture then returns null.
            if (texture) _memberTextures[memberId] = texture;
            else _memberTextures.Remove(memberId);

            _memberList.RenderData();
        }

        private void OnVideoFeedChanged()
        {
            if (Api.Self == null)
            {
                Log.Information("[VID] feed changed without member");
                return;
            }

            // Preview is null when there is no webcam, which removes the self texture rather than
            // storing a null entry.
            SetMemberVideoTexture(Api.Self.Id, VideoFeed.WebCam?.Preview);
        }

        public UniTask SendPacket(JamPacket packet, string memberId = null)
        {
            // The sequence is stamped before sending, so both copies of an unreliable packet carry
            // the same number and the receiver's OnPacket keeps only the first.
            packet.Sequence = _seq++;
            // Unreliable packets go out twice to raise the chance that one arrives; reliable
            // packets go out once.
            return packet.SendStrategy == IZ.P2P.Packets.PacketSendStrategy.Unreliable
                ? UniTask.WhenAll(Jam.SendPacket(packet, memberId).AsUniTask(), Jam.SendPacket(packet, memberId).AsUniTask())
                : Jam.SendPacket(packet, memberId).AsUniTask();
        }

        public void OnMembersChanged()
        {
            // The list is rebuilt from Api.ActiveMembers each time rather than patched, so joins,
            // leaves and link changes all render the same way.
            _memberList.Items = Api.ActiveMembers.ToList();
            _memberList.RenderData();
        }

        public async UniTask OnMemberJoined(JamMember member)
        {
            Log.Information("[JAM] member is ready {member}", member);

            // A connection is created only once per member Id; a rejoin with the same Id keeps the
            // existing one.
            if (!_videoConnections.ContainsKey(member.Id))
            {
                _videoConnections[member.Id] = new WebRtcVideoConnection(this, member);

                // Signaling that arrived early is replayed now, because HandleVideoPacket will
                // find the connection.
                if (_pendingVideoPackets.TryGetValue(member.Id, out var value))
                {
                    foreach (var packet in value)
                        if (!HandleVideoPacket(member, packet)) Log.Warning("[JAM] unknown pending packet {type}", packet.GetType().Name);

                    _pendingVideoPackets.Remove(member.Id);
                }
            }


            // The list is created on the first join so the loop below can index it directly.
            if (!_memberInstruments.ContainsKey(member.Id)) _memberInstruments[member.Id] = new List<JamInstrumentDevice>();

            foreach (var instrument in member.User.Instruments)
            {
               // Devices are reused when their Instrument Id matches; the device then gets the
               // updated instrument object instead of being reloaded.
               JamInstrumentDevice device = _memberInstruments[member.Id].FirstOrDefault(d => d.Instrument.Id == instrument.Id);
                if (device != null)
                {
                   device.Instrument = instrument;
                   continue;
                }

                // Loading is awaited one instrument at a time, so devices are added in the order
                // of member.User.Instruments.
                device = await JamInstrumentDevice.LoadInstrument(Tune, instrument);
                _memberInstruments[member.Id].Add(device);
                 Log.Debug("[JAM] created instrument {instrument} ({userInstrumentId}) for member {member}", device.Instrument, instrument.Id, member);
            }

            OnMembersChanged();
        }

        private bool HandleVideoPacket(JamMember sender, JamPacket packet)
        {
            // Returns true for any offer or candidate packet, whether it was delivered or queued,
            // so OnPacket does not log it as unknown.
            if (packet is IceOfferPacket offer)
            {
                if (!_videoConnections.TryGetValue(sender.Id, out var connection))
                    AddPendingVideoPacket(packet, sender.Id);
                else connection.OnOfferReceived(offer).Forget();
                return true;
            }

            if (packet is IceCandidatePacket candidate)
            {
                if (!_videoConnections.TryGetValue(sender.Id, out var connection))
                    AddPendingVideoPacket(packet, sender.Id);
                else connection.OnIceRemoteIntroduction(candidate);
                return true;
            }

            return false;
        }

        public async UniTask OnMemberConnected(JamMember member)
        {
            Log.Debug("[JAM] member connected {member}", member);

            OnMembersChanged();

            // Only the member with the smaller Index starts the WebRTC offer, and the other side
            // answers through OnOfferReceived. The lookup is direct, so OnMemberJoined must
            // already have created the connection.
            if (Self.Index < member.Index)
                await _videoConnections[member.Id].InitiateOffer();
        }

        public UniTask OnMemberLeft(JamMember member)
        {
            Log.Information("[JAM] removing disconnected member {member}", member);

            // Devices are disposed before removal so their synthesizer or audio pipe is released.
            if (_memberInstruments.TryGetValue(member.Id, out var instruments))
            {
                instruments.ForEach(i => i.Dispose());
                _memberInstruments.Remove(member.Id);
            }

            if (_videoConnections.TryGetValue(member.Id, out var connection))
            {
                connection.Dispose();
                _videoConnections.Remove(member.Id);
            }

            // Queued signaling and the duplicate history are dropped as well, so a member who
            // returns with the same Id starts with fresh sequence tracking.
            _pendingVideoPackets.Remove(member.Id);
            _receivedPackets.Remove(member.Id);

            return UniTask.CompletedTask;
        }

        public void OnMemberPing(JamMember member, ushort ping)
        {
            // The header shows the latest ping from whichever member reported most recently.
            _pingField.text = ping + "<sub>ms</sub>";
            var oldPing = Api.GetMemberPing(member.Id);
            // The stored link is updated only on a first reading or on a change of at least 10 ms.
            // For example, with 42 stored, a new 50 is skipped, while a new 53 updates the link
            // and re-renders the list.
            if (oldPing == null || Math.Abs(oldPing.Value - ping) >= 10)
                UpdateMemberPing(member, ping).Forget();
        }

        private async UniTask UpdateMemberPing(JamMember member, ushort ping)
        {
            await Api.UpdateMemberLink(member.Id, ping);
            _memberList.RenderData();
        }

        private async UniTask WaitForSender(JamMember sender)
        {
            // Delays playback so audio from a nearer sender lines up with the slowest one. With a
            // highest ping of 120 and a sender ping of 40, delta is 80 and the wait is 40 ms, half
            // the gap taken as a one-way estimate. A missing ping counts as 0, and a gap of 1 ms
            // or less plays at once.
            var delta = (Api.HighestPing ?? 0) - (Api.GetMemberPing(sender.Id) ?? 0);
            if (delta <= 1)
                return;

            var ms = delta / 2;
            if (ms > 500)
                Log.Warning("[JAM] one way delay from {sender} is {ms}ms (highest = {highest}ms)!", sender.Id, ms, Api.HighestPing);

            await UniTask.Delay(ms);
        }

        private async UniTask<JamInstrumentDevice> PrepareInstrument(JamMember sender, int instrumentIndex)
        {
            await WaitForSender(sender);

            var instruments = GetInstrumentsForMember(sender.Id);
            // Null when the sender has no device list yet, for example when the packet arrives
            // before OnMemberJoined has run for that member.
            if (instruments == null) return null;

            var device = instruments.FirstOrDefault(i => i.Instrument.Index == instrumentIndex);
            if (device == null) Log.Warning("[JAM] got audio packet for {member}, but instrument {index} not found among {idxs}!", sender, instrumentIndex, instruments.Select(i => i.Instrument.Index));

            return device;
        }

        private async UniTask PlayMidiPacket(JamMember sender, MidiPacket midiPacket)
        {
            await WaitForSender(sender);

            var instruments = GetInstrumentsForMember(sender.Id);

            // The warning fires only when Dispatch reports false and the member has a device list,
            // so packets for a member without a list are dropped silently.
            if (!midiPacket.Dispatch(instruments, i => i.Instrument.Index, (i, packet) => i.OnMidiPacket(sender, packet)) && instruments != null)
                Log.Warning("[JAM] got audio packet for {member}, but instrument {index} not found among {idxs}!", sender, midiPacket.InstrumentIndex, instruments.Select(i => i.Instrument.Index));
        }

        private async UniTask PlayWavePacket(JamMember sender, WavePacket wavePacket)
        {
            // An InstrumentIndex of ushort.MaxValue names no instrument, so it resolves to the
            // sender's first wave device. If the sender has none, the index stays MaxValue and
            // PrepareInstrument normally finds no device.
            var instrumentIndex = wavePacket.InstrumentIndex == ushort.MaxValue ? GetInstrumentsForMember(sender.Id)?.FirstOrDefault(i => i.IsWaveDevice)?.Instrument.Index ?? ushort.MaxValue : wavePacket.InstrumentIndex;

            var device = await PrepareInstrument(sender, instrumentIndex);
            device?.OnWavePacket(sender, wavePacket);
        }

        private void AddPendingVideoPacket(JamPacket packet, string memberId)
        {
            Log.Debug("[VID] pending packet {packet} from {memberId}", packet.GetType(), memberId);

            if (!_pendingVideoPackets.ContainsKey(memberId))
                _pendingVideoPackets[memberId] = new List<JamPacket>();

            _pendingVideoPackets[memberId].Add(packet);
        }

        public void OnPacket(JamMember sender, JamPacket packet)
        {
            if (!_receivedPackets.ContainsKey(sender.Id))
                _receivedPackets[sender.Id] = new List<ulong>();

            // A sequence already in the list is the second copy of a doubled unreliable packet, or
            // a resend, so it is ignored.
            if (_receivedPackets[sender.Id].Contains(packet.Sequence))
                return;

            _receivedPackets[sender.Id].Add(packet.Sequence);

            // Playback is fire-and-forget because each path may wait in WaitForSender, while
            // OnPacket itself returns at once.
            if (packet is MidiPacket midiPacket)
                PlayMidiPacket(sender, midiPacket).Forget();

            else if (packet is WavePacket wavePacket)
                PlayWavePacket(sender, wavePacket).Forget();

            else if (!HandleVideoPacket(sender, packet))
                Log.Information("[JAM] got packet {packet} from {member}", packet, sender);
        }

        /// <summary>
        /// Members already in the session when the view opens go through the same join path. They
        /// go through the connect path only if their peer link is already up.
        /// </summary>
        private async UniTask InitExistingMember(JamMember member)
        {
            await OnMemberJoined(member);

            if (Jam.IsMemberConnected(member.Id))
                await OnMemberConnected(member);
        }

        private async UniTask InitExistingMembers()
        {
            // The webcam is set up first, and then all existing members are initialised
            // concurrently.
            await VideoFeed.SetupWebCam();
            await UniTask.WhenAll(Api.ActiveOtherMembers.Values.Select(InitExistingMember));
        }

        private void OnMemberPopupClosed()
        {
            _memberList.RestoreList(Api.ActiveMembers.ToList());
        }

        private void OnClickedMember(JamMember member)
        {
            // The list is emptied before the popup opens, and OnMemberPopupClosed refills it
            // through RestoreList.
            _memberList.EmptyList();

            // The popup is deferred by 2 ms through the UI scheduler. Clicking yourself only
            // restores the list, without a popup.
            Root.schedule.Execute(() =>
            {
                if (member.Id != Self.Id)
                    Tune.AppFlow.Popups.ShowPopup(member.User.Username, new Members.JamMemberSettingsController(this, Controller.Screen.JamMemberSettingsTemplate.Instantiate(), member), onClose: OnMemberPopupClosed);
                else
                    OnMemberPopupClosed();
            }).ExecuteLater(2);
        }

        private void OnClickedShare()
        {
            Tune.AppFlow.Popups.ShowPopup("Invite", new ShareJamController(Context, Controller.Screen.ShareJamTemplate.Instantiate(), Session.Key));
        }

        #endregion

        #region Constructor

        public ActiveJamController(JamSessionController controller, VisualElement root) : base(controller.Context, root)
        {
            Controller = controller;

            _pingField = Q<Label>("ping");
            _keyField = Q<Label>("key");

            _disconnectBtn = Q<Button>("disconnectBtn");
            _shareBtn = Q<Button>("shareBtn");

            // The list is seeded with the current active members, and OnMembersChanged replaces
            // its items later.
            _memberList = new Members.JamMemberListController(this, Q<ListView>("membersVert"), OnClickedMember, Api.ActiveMembers.ToArray());

            VideoFeed = new JamVideoFeed(this, controller.PortOffset > 0);
            // Called once directly so the self texture is set before the stream-changed listener
            // is attached.
            OnVideoFeedChanged();

            VideoFeed.OnStreamChanged.AddListener(OnVideoFeedChanged);

            _disconnectBtn.clicked += OnClickedDisconnect;
            _shareBtn.clicked += OnClickedShare;

            _keyField.text = Session.Key;

            // Fire-and-forget, so the constructor returns before the webcam and the existing
            // members are set up.
            InitExistingMembers().Forget();

            Tune.AudioVideo.IsInCall = true;
        }

        #endregion

        #region Cleanup

        public override void Dispose()
        {
            VideoFeed.OnStreamChanged.RemoveListener(OnVideoFeedChanged);
            VideoFeed.Dispose();

            // Video connections are disposed here as a group, while OnMemberLeft disposes them one
            // member at a time during the session.
            foreach (var connection in _videoConnections.Values)
                connection.Dispose();

            _disconnectBtn.clicked -= OnClickedDisconnect;
            _shareBtn.clicked -= OnClickedShare;

            // Reset to false, matching the true set at the end of the constructor.
            Tune.AudioVideo.IsInCall = false;

            base.Dispose();
        }

        #endregion
    }
}
