/*
 * Exposes an IceCandidatePacket's IZContext so it can be read and replaced through the type map.
 * The member is hidden from input and output and marked inherited.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceCandidatePacketObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceCandidatePacketObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// The cast-or-throw pattern rejects other packet types with a message naming the type
		// received.
		return ((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).Context;
	}

	/// <summary>
	/// Unlike the read-only event and log members, Context has a setter. The value passes through
	/// RequireReference&lt;IZContext&gt; before it is stored.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, nameof(IceCandidatePacket.Context));
	}
}
