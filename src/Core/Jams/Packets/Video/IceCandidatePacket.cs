using System.Runtime.Serialization;

namespace Veldetro.Core.Jams.Packets.Video
{
    /// <summary>
    /// A WebRTC ICE candidate for the video between two members.
    /// </summary>
    [DataContract]
    public class IceCandidatePacket : JamPacket
    {
        [DataMember(Order = 1)]
        public string Candidate { get; set; }

        [DataMember(Order = 2)]
        public string SdpMid { get; set; }

        [DataMember(Order = 3)]
        public int? SdpMLineIndex { get; set; }
    }
}
