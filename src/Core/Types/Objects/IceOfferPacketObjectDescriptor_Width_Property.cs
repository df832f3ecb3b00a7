/*
 * Reads and writes an IceOfferPacket's int Width at Order 2, between Sdp and Height.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceOfferPacketObjectDescriptor_Width_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceOfferPacketObjectDescriptor_Width_Property(IZTypeMap typeMap) : base(typeMap, "Width", "width", typeof(int), 0, new(), null, false)
	{
		Order = 2;
		IsSettable = true;
	}

	public override object? GetValue(object o)
	{
		// A wrong-typed packet throws NullReferenceException naming its type.
		return ((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Width;
	}

	/// <summary>
	/// A null value stores 0. The cast unboxes rather than converts, so a boxed long 1280 throws
	/// InvalidCastException while a boxed int 1280 stores 1280.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Width = (int?) val ?? (int)0;
	}
}
