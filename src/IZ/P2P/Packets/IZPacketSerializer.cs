using IZ.Core.Contexts;
using IZ.P2P.Data;

namespace IZ.P2P.Packets
{
    /// <summary>
    /// Turns packets into the bytes sent between members, and back.
    /// </summary>
    public interface IZPacketSerializer
    {
        byte[] SerializePacketData<TPacket>(TPacket packet) where TPacket : ZPacket;

        /// <summary>
        /// The packet read from the bytes, of its own derived type, living in the given context.
        /// </summary>
        TPacket DeserializePacketData<TPacket>(IZContext context, byte[] data) where TPacket : ZPacket;
    }
}
