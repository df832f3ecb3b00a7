/*
 * Reads and writes an IceOfferPacket's ulong Sequence. Its Order of 0 is the lowest among the
 * ordered members, and it is marked inherited.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// Monotonic sequence chosen by sender; logged for ordering.
/// </summary>
public class IceOfferPacketObjectDescriptor_Sequence_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceOfferPacketObjectDescriptor_Sequence_Property(IZTypeMap typeMap) : base(typeMap, "Sequence", "sequence", typeof(ulong), 0UL, new(), null, false)
	{
		Order = 0;
		IsSettable = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// The ulong is returned boxed.
		return ((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Sequence;
	}

	/// <summary>
	/// A null value stores 0. Because the cast unboxes, a boxed int 3 throws InvalidCastException
	/// while a boxed 3UL stores 3.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Sequence = (ulong?) val ?? (ulong)0UL;
	}
}
