/*
 * Reads and writes the nullable int SdpMLineIndex of an IceCandidatePacket at Order 3, after
 * SdpMid. It passes true as the last constructor argument, where Candidate and SdpMid pass false.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// Media line index.
/// </summary>
public class IceCandidatePacketObjectDescriptor_SdpMLineIndex_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceCandidatePacketObjectDescriptor_SdpMLineIndex_Property(IZTypeMap typeMap) : base(typeMap, "SdpMLineIndex", "sdpMLineIndex", typeof(int?), null, new(), null, true)
	{
		Order = 3;
		IsSettable = true;
	}

	public override object? GetValue(object o)
	{
		// A wrong-typed argument throws NullReferenceException naming its type.
		return ((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).SdpMLineIndex;
	}

	/// <summary>
	/// The as int? conversion stores null, instead of throwing, for anything that is not a boxed
	/// int. For example, a boxed long 2 is stored as null, while a boxed int 2 is stored as 2.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).SdpMLineIndex = val as int?;
	}
}
