// Stand-in for Unity.WebRTC.RTCPeerConnection: the signalling half of a peer connection (SDP offers and answers, tracks, data channels, ICE bookkeeping); this host has no media transport, so no remote track ever arrives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Unity.WebRTC
{
    public delegate void DelegateOnIceCandidate(RTCIceCandidate candidate);

    public delegate void DelegateOnConnectionStateChange(RTCPeerConnectionState state);

    public delegate void DelegateOnIceConnectionChange(RTCIceConnectionState state);

    public delegate void DelegateOnIceGatheringStateChange(RTCIceGatheringState state);

    public delegate void DelegateOnNegotiationNeeded();

    public delegate void DelegateOnTrack(RTCTrackEvent e);

    public class RTCPeerConnection : IDisposable
    {
        private static long _nextSession = DateTime.UtcNow.Ticks;

        private readonly List<RTCRtpSender> _senders = new List<RTCRtpSender>();
        private readonly List<RTCDataChannel> _channels = new List<RTCDataChannel>();
        private readonly List<RTCIceCandidate> _remoteCandidates = new List<RTCIceCandidate>();
        private readonly long _session = System.Threading.Interlocked.Increment(ref _nextSession);
        private int _version;

        public RTCPeerConnection(ref RTCConfiguration configuration)
        {
            // The ICE servers in the configuration are only stored, and nothing here contacts
            // them.
            Configuration = configuration;
        }

        public event DelegateOnIceCandidate OnIceCandidate;

        public event DelegateOnConnectionStateChange OnConnectionStateChange;

        public event DelegateOnIceConnectionChange OnIceConnectionChange;

        public event DelegateOnIceGatheringStateChange OnIceGatheringStateChange;

        public event DelegateOnNegotiationNeeded OnNegotiationNeeded;

        public event DelegateOnTrack OnTrack;

        public RTCConfiguration Configuration { get; }

        public RTCSessionDescription LocalDescription { get; private set; }

        public RTCSessionDescription RemoteDescription { get; private set; }

        public RTCPeerConnectionState ConnectionState { get; private set; } = RTCPeerConnectionState.New;

        public RTCIceConnectionState IceConnectionState { get; private set; } = RTCIceConnectionState.New;

        public RTCIceGatheringState GatheringState { get; private set; } = RTCIceGatheringState.New;

        public RTCDataChannel CreateDataChannel(string label)
        {
            var channel = new RTCDataChannel(label, _channels.Count);
            _channels.Add(channel);
            NegotiationNeeded();
            return channel;
        }

        public RTCRtpSender AddTrack(MediaStreamTrack track)
        {
            var sender = new RTCRtpSender(track);
            _senders.Add(sender);
            NegotiationNeeded();
            return sender;
        }

        public void RemoveTrack(RTCRtpSender sender)
        {
            // The sender leaves the list, so its m-line vanishes from the next SDP, whereas in
            // WebRTC removing a track keeps its transceiver and m-line.
            if (_senders.Remove(sender))
            {
                NegotiationNeeded();
            }
        }

        public bool AddIceCandidate(RTCIceCandidate candidate)
        {
            if (RemoteDescription.sdp == null || candidate == null)
            {
                return false;
            }
            _remoteCandidates.Add(candidate);
            return true;
        }

        public RTCSessionDescriptionAsyncOperation CreateOffer() => Describe(RTCSdpType.Offer);

        public RTCSessionDescriptionAsyncOperation CreateAnswer()
        {
            if (RemoteDescription.sdp == null || RemoteDescription.type != RTCSdpType.Offer)
            {
                var failed = new RTCSessionDescriptionAsyncOperation();
                Complete(() =>
                {
                    failed.IsError = true;
                    failed.Error = "CreateAnswer needs a remote offer";
                    failed.IsDone = true;
                });
                return failed;
            }
            return Describe(RTCSdpType.Answer);
        }

        public RTCSetSessionDescriptionAsyncOperation SetLocalDescription(ref RTCSessionDescription desc)
        {
            var description = desc;
            var op = new RTCSetSessionDescriptionAsyncOperation();
            Complete(() =>
            {
                LocalDescription = description;
                op.IsDone = true;
                // Gathering jumps from New to Complete in one step without raising OnIceCandidate,
                // whereas a real connection reports each gathered candidate before completing.
                GatheringState = RTCIceGatheringState.Gathering;
                OnIceGatheringStateChange?.Invoke(GatheringState);
                GatheringState = RTCIceGatheringState.Complete;
                OnIceGatheringStateChange?.Invoke(GatheringState);
                Negotiated();
            });
            return op;
        }

        public RTCSetSessionDescriptionAsyncOperation SetRemoteDescription(ref RTCSessionDescription desc)
        {
            var description = desc;
            var op = new RTCSetSessionDescriptionAsyncOperation();
            Complete(() =>
            {
                // Only a non-empty text starting with "v=0" is checked, whereas the library parses
                // the whole description and checks its type against the signalling state.
                if (string.IsNullOrEmpty(description.sdp) || !description.sdp.StartsWith("v=0", StringComparison.Ordinal))
                {
                    op.IsError = true;
                    op.Error = "SessionDescription is invalid";
                }
                else
                {
                    RemoteDescription = description;
                    Negotiated();
                }
                op.IsDone = true;
            });
            return op;
        }

        public void Close()
        {
            if (ConnectionState == RTCPeerConnectionState.Closed)
            {
                return;
            }
            foreach (var channel in _channels)
            {
                channel.Close();
            }
            IceConnectionState = RTCIceConnectionState.Closed;
            ConnectionState = RTCPeerConnectionState.Closed;
            OnIceConnectionChange?.Invoke(IceConnectionState);
            OnConnectionStateChange?.Invoke(ConnectionState);
        }

        public void Dispose()
        {
            Close();
            _senders.Clear();
            _channels.Clear();
        }

        private void Negotiated()
        {
            if (LocalDescription.sdp == null || RemoteDescription.sdp == null || ConnectionState != RTCPeerConnectionState.New)
            {
                return;
            }
            // Nothing here ever sets Connected or Completed, so once both descriptions are set the
            // states stay at Connecting and Checking until Close.
            IceConnectionState = RTCIceConnectionState.Checking;
            ConnectionState = RTCPeerConnectionState.Connecting;
            OnIceConnectionChange?.Invoke(IceConnectionState);
            OnConnectionStateChange?.Invoke(ConnectionState);
        }

        private void NegotiationNeeded() => Complete(() =>
        {
            if (ConnectionState != RTCPeerConnectionState.Closed)
            {
                OnNegotiationNeeded?.Invoke();
            }
        });

        private RTCSessionDescriptionAsyncOperation Describe(RTCSdpType type)
        {
            var op = new RTCSessionDescriptionAsyncOperation();
            Complete(() =>
            {
                op.Desc = new RTCSessionDescription { type = type, sdp = BuildSdp() };
                op.IsDone = true;
            });
            return op;
        }

        /// <summary>
        /// The SDP built here has no ICE credentials, fingerprint or candidates, unlike real WebRTC
        /// offers and answers, and each call raises the version in the origin line, answers
        /// included.
        /// </summary>
        private string BuildSdp()
        {
            var sdp = new StringBuilder();
            sdp.Append("v=0\r\n");
            sdp.Append("o=- ").Append(_session).Append(' ').Append(++_version).Append(" IN IP4 127.0.0.1\r\n");
            sdp.Append("s=-\r\nt=0 0\r\n");
            var mids = Enumerable.Range(0, _senders.Count + (_channels.Count > 0 ? 1 : 0)).Select(i => i.ToString()).ToList();
            if (mids.Count > 0)
            {
                sdp.Append("a=group:BUNDLE ").Append(string.Join(" ", mids)).Append("\r\n");
            }
            int mid = 0;
            foreach (var sender in _senders)
            {
                var kind = sender.Track?.Kind == TrackKind.Audio ? "audio" : "video";
                sdp.Append("m=").Append(kind).Append(" 9 UDP/TLS/RTP/SAVPF 96\r\n");
                sdp.Append("c=IN IP4 0.0.0.0\r\n");
                sdp.Append("a=mid:").Append(mid++).Append("\r\n");
                sdp.Append("a=sendrecv\r\n");
                sdp.Append("a=msid:- ").Append(sender.Track?.Id).Append("\r\n");
                sdp.Append(kind == "video" ? "a=rtpmap:96 VP8/90000\r\n" : "a=rtpmap:96 opus/48000/2\r\n");
            }
            if (_channels.Count > 0)
            {
                sdp.Append("m=application 9 UDP/DTLS/SCTP webrtc-datachannel\r\n");
                sdp.Append("c=IN IP4 0.0.0.0\r\n");
                sdp.Append("a=mid:").Append(mid).Append("\r\n");
                sdp.Append("a=sctp-port:5000\r\n");
            }
            return sdp.ToString();
        }

        private static void Complete(Action action) => PlayerLoopRunner.Post(action);
    }

    public class RTCRtpSender : IDisposable
    {
        internal RTCRtpSender(MediaStreamTrack track)
        {
            Track = track;
        }

        public MediaStreamTrack Track { get; private set; }

        public bool ReplaceTrack(MediaStreamTrack track)
        {
            if (track != null && Track != null && track.Kind != Track.Kind)
            {
                return false;
            }
            Track = track;
            return true;
        }

        public void Dispose() => Track = null;
    }

    public class RTCDataChannel : IDisposable
    {
        internal RTCDataChannel(string label, int id)
        {
            Label = label;
            Id = id;
        }

        public string Label { get; }

        public int Id { get; }

        /// <summary>
        /// Nothing here ever sets IsOpen to true, because no transport opens the channel.
        /// </summary>
        public bool IsOpen { get; private set; }

        public void Close() => IsOpen = false;

        public void Dispose() => Close();
    }
}
