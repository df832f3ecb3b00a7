using IZ.P2P.Data;
using MessagePack;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Jams.Packets
{
    /// <summary>
    /// A packet between the members of a jam. On the wire each packet type is told apart by the
    /// type code its API descriptor gives it.
    /// </summary>
    [Union(1, typeof(ControlPacket))]
    [Union(2, typeof(MidiPacket))]
    [Union(3, typeof(WavePacket))]
    [Union(4, typeof(IceOfferPacket))]
    [Union(5, typeof(IceCandidatePacket))]
    public abstract class JamPacket : ZPacket
    {
    }
}
