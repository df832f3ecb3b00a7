/*
 * Reads and writes the PacketSendStrategy of an IceOfferPacket. It is settable and inherited but
 * sets no Order, so it stays outside the 0 to 3 ordering of Sequence, Sdp, Width and Height.
 */
using System;
using IZ.Core.Api;
using IZ.P2P.Packets;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// The packet send delivery method.
/// </summary>
public class IceOfferPacketObjectDescriptor_SendStrategy_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceOfferPacketObjectDescriptor_SendStrategy_Property(IZTypeMap typeMap) : base(typeMap, "SendStrategy", "sendStrategy", typeof(PacketSendStrategy), null, new(), null, false)
	{
		IsSettable = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// The enum comes back boxed as object.
		return ((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).SendStrategy;
	}

	/// <summary>
	/// A null value falls back to ReliableUnordered. A non-null value is unboxed by cast, not
	/// converted, so it should already be a PacketSendStrategy.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).SendStrategy = (PacketSendStrategy?) val ?? (PacketSendStrategy)PacketSendStrategy.ReliableUnordered;
	}
}
