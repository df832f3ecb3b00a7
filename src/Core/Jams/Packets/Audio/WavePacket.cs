using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using IZ.P2P.Packets;

namespace Veldetro.Core.Jams.Packets.Audio
{
    /// <summary>
    /// PCM audio from one of the sender's instruments (a microphone). Sent unreliably: a late
    /// piece of sound is worth nothing.
    /// </summary>
    [DataContract]
    public class WavePacket : JamPacket
    {
        /// <summary>
        /// The most audio bytes one packet carries, so that it fits in one unfragmented datagram.
        /// </summary>
        public const int MaxDataLength = 960;

        public WavePacket()
        {
            SendStrategy = PacketSendStrategy.Unreliable;
        }

        [DataMember(Order = 1)]
        public ushort InstrumentIndex { get; set; }

        [DataMember(Order = 2)]
        public ushort ChannelNumber { get; set; }

        [DataMember(Order = 3)]
        public byte[] Data { get; set; }

        public bool IsStereo => ChannelNumber == 2;

        public bool IsMono => ChannelNumber == 1;

        /// <summary>
        /// This packet's data in pieces of at most <see cref="MaxDataLength"/> bytes, each its own
        /// packet with its own sequence.
        /// </summary>
        public IEnumerable<WavePacket> SplitPackets()
        {
            var data = Data ?? Array.Empty<byte>();
            if (data.Length <= MaxDataLength)
            {
                yield return this;
                yield break;
            }
            for (var offset = 0; offset < data.Length; offset += MaxDataLength)
            {
                var piece = new byte[Math.Min(MaxDataLength, data.Length - offset)];
                Array.Copy(data, offset, piece, 0, piece.Length);
                yield return new WavePacket
                {
                    Context = Context,
                    SendStrategy = SendStrategy,
                    InstrumentIndex = InstrumentIndex,
                    ChannelNumber = ChannelNumber,
                    Data = piece,
                };
            }
        }
    }
}
