// Stand-in for Unity.WebRTC's plain types: configuration, ICE candidates, session descriptions and state enums.
using System;

namespace Unity.WebRTC
{
    public struct RTCConfiguration
    {
        public RTCIceServer[] iceServers;
    }

    public struct RTCIceServer
    {
        public string[] urls;
        public string username;
        public string credential;
    }

    public struct RTCSessionDescription
    {
        public RTCSdpType type;
        public string sdp;
    }

    public enum RTCSdpType
    {
        Offer,
        Pranswer,
        Answer,
        Rollback
    }

    public enum RTCPeerConnectionState
    {
        New,
        Connecting,
        Connected,
        Disconnected,
        Failed,
        Closed
    }

    public enum RTCIceConnectionState
    {
        New,
        Checking,
        Connected,
        Completed,
        Failed,
        Disconnected,
        Closed,
        Max
    }

    public enum RTCIceGatheringState
    {
        New,
        Gathering,
        Complete
    }

    public class RTCIceCandidateInit
    {
        public string candidate;
        public string sdpMid;
        public int? sdpMLineIndex;
    }

    public class RTCIceCandidate : IDisposable
    {
        /// <summary>
        /// The candidate string is copied as is, without the parsing into address, port and type
        /// that Unity.WebRTC's constructor does.
        /// </summary>
        public RTCIceCandidate(RTCIceCandidateInit candidateInfo)
        {
            Candidate = candidateInfo.candidate;
            SdpMid = candidateInfo.sdpMid;
            SdpMLineIndex = candidateInfo.sdpMLineIndex;
        }

        public string Candidate { get; }

        public string SdpMid { get; }

        public int? SdpMLineIndex { get; }

        public void Dispose()
        {
        }
    }

    public class RTCTrackEvent
    {
        internal RTCTrackEvent(MediaStreamTrack track)
        {
            Track = track;
        }

        public MediaStreamTrack Track { get; }
    }
}
