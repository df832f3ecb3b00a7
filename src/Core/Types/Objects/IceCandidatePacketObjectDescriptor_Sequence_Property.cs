/*
 * Reads and writes the ulong Sequence of an IceCandidatePacket. Its Order of 0 is the lowest among
 * the packet's ordered members, and it is marked inherited.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// Monotonic sequence chosen by sender; logged for ordering.
/// </summary>
public class IceCandidatePacketObjectDescriptor_Sequence_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceCandidatePacketObjectDescriptor_Sequence_Property(IZTypeMap typeMap) : base(typeMap, "Sequence", "sequence", typeof(ulong), 0UL, new(), null, false)
	{
		Order = 0;
		IsSettable = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// The ulong is returned boxed as object.
		return ((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).Sequence;
	}

	/// <summary>
	/// A null value stores 0. Because the cast unboxes rather than converts, a boxed int 7 throws
	/// InvalidCastException while a boxed 7UL stores 7.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).Sequence = (ulong?) val ?? (ulong)0UL;
	}
}
