/*
 * Registers IZ.P2P.Packets.PacketSendStrategy with the type map, passing the same name twice and
 * loading no properties or methods.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;


namespace Veldetro.Core.Types.Objects
{
    public class PacketSendStrategyObjectDescriptor:ZObjectDescriptor
    {
        public PacketSendStrategyObjectDescriptor( IZTypeMap typeMap) : base( typeMap,
                "PacketSendStrategy",
                "PacketSendStrategy",
                typeof(IZ.P2P.Packets.PacketSendStrategy),
                false, true, (byte)0) { }
      

    }
}
