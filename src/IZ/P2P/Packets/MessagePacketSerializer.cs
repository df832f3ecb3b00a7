using IZ.Core.Contexts;
using IZ.P2P.Data;
using MessagePack;

namespace IZ.P2P.Packets
{
    /// <summary>
    /// Packets as MessagePack arrays: the fields marked with a data member order, at that index.
    /// A packet base with union attributes writes the derived type's code first.
    /// </summary>
    public class MessagePacketSerializer : IZPacketSerializer
    {
        private static readonly MessagePackSerializerOptions Options = MessagePackSerializerOptions.Standard
            .WithSecurity(MessagePackSecurity.UntrustedData);

        public byte[] SerializePacketData<TPacket>(TPacket packet) where TPacket : ZPacket =>
            MessagePackSerializer.Serialize(packet, Options);

        public TPacket DeserializePacketData<TPacket>(IZContext context, byte[] data) where TPacket : ZPacket
        {
            var packet = MessagePackSerializer.Deserialize<TPacket>(data, Options);
            if (packet != null) packet.Context = context;
            return packet;
        }
    }
}
