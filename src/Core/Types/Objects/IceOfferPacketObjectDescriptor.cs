/*
 * Registers IceOfferPacket under the names "IceOfferPacket" and "IceOfferPacketInput". It then
 * loads ten property descriptors, all built with the same typeMap. The member list mirrors
 * IceCandidatePacket's, with Sdp, Width and Height in place of the candidate fields.
 */
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceOfferPacketObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
{
	public IceOfferPacketObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "IceOfferPacket", "IceOfferPacketInput", typeof(IceOfferPacket), false, false, (byte)4)
	{
		LoadProperty(new IceOfferPacketObjectDescriptor_Sdp_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_Width_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_Height_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_Sequence_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_SendStrategy_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_Uuid_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_EventProperties_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_EventTags_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_Log_Property(typeMap));
		LoadProperty(new IceOfferPacketObjectDescriptor_Context_Property(typeMap));
	}
}
