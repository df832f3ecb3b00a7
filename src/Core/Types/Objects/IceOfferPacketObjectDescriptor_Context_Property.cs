/*
 * Exposes an IceOfferPacket's IZContext for reading and replacement through the type map. The
 * member is hidden from input and output and marked inherited.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceOfferPacketObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceOfferPacketObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// Other packet types are rejected with NullReferenceException naming their runtime type.
		return ((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Context;
	}

	/// <summary>
	/// The value passes through RequireReference&lt;IZContext&gt;, with nameof supplying the member
	/// name, before it replaces the packet's Context.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, nameof(IceOfferPacket.Context));
	}
}
