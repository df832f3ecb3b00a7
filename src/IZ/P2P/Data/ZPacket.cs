using System.Runtime.Serialization;
using System.Threading;
using IZ.Core.Data;
using IZ.P2P.Packets;

namespace IZ.P2P.Data
{
    /// <summary>
    /// A unit of data sent between members. Every packet made in this process gets its own
    /// sequence number, so a receiver can drop the copies of a packet sent more than once.
    /// </summary>
    [DataContract]
    public abstract class ZPacket : TransientObject
    {
        private static long _lastSequence;

        [DataMember(Order = 0)]
        public ulong Sequence { get; set; } = (ulong)Interlocked.Increment(ref _lastSequence);

        public PacketSendStrategy SendStrategy { get; set; } = PacketSendStrategy.ReliableUnordered;
    }
}
