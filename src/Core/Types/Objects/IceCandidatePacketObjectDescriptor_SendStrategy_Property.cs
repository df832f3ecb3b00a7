/*
 * Reads and writes the PacketSendStrategy of an IceCandidatePacket. It is settable and inherited
 * but sets no Order, so it sits outside the 0 to 3 ordering that Sequence, Candidate, SdpMid and
 * SdpMLineIndex use.
 */
using System;
using IZ.Core.Api;
using IZ.P2P.Packets;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// The packet send delivery method.
/// </summary>
public class IceCandidatePacketObjectDescriptor_SendStrategy_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceCandidatePacketObjectDescriptor_SendStrategy_Property(IZTypeMap typeMap) : base(typeMap, "SendStrategy", "sendStrategy", typeof(PacketSendStrategy), null, new(), null, false)
	{
		IsSettable = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// The enum comes back boxed as object.
		return ((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).SendStrategy;
	}

	/// <summary>
	/// A null value falls back to ReliableUnordered rather than leaving the member unset. A
	/// non-null value is unboxed by a cast, not converted, so it should already be a
	/// PacketSendStrategy.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).SendStrategy = (PacketSendStrategy?) val ?? (PacketSendStrategy)PacketSendStrategy.ReliableUnordered;
	}
}
