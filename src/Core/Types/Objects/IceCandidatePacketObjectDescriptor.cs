/*
 * Registers IceCandidatePacket under the names "IceCandidatePacket" and "IceCandidatePacketInput".
 * It then loads ten property descriptors, each built with the same typeMap the object descriptor
 * receives. Each loaded descriptor reads its member by casting the packet directly; the settable
 * ones also write it.
 */
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceCandidatePacketObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
{
	public IceCandidatePacketObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "IceCandidatePacket", "IceCandidatePacketInput", typeof(IceCandidatePacket), false, false, (byte)5)
	{
		LoadProperty(new IceCandidatePacketObjectDescriptor_Candidate_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_SdpMid_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_SdpMLineIndex_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_Sequence_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_SendStrategy_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_Uuid_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_EventProperties_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_EventTags_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_Log_Property(typeMap));
		LoadProperty(new IceCandidatePacketObjectDescriptor_Context_Property(typeMap));
	}
}
