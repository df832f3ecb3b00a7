using System.Runtime.Serialization;

namespace Veldetro.Core.Jams.Packets.Video
{
    /// <summary>
    /// A WebRTC session description (offer or answer) for the video between two members.
    /// </summary>
    [DataContract]
    public class IceOfferPacket : JamPacket
    {
        [DataMember(Order = 1)]
        public string Sdp { get; set; }

        [DataMember(Order = 2)]
        public int Width { get; set; }

        [DataMember(Order = 3)]
        public int Height { get; set; }
    }
}
