/*
 * Reads and writes an IceOfferPacket's int Height at Order 3, after Width. It passes 0 where the
 * string members pass null.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceOfferPacketObjectDescriptor_Height_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceOfferPacketObjectDescriptor_Height_Property(IZTypeMap typeMap) : base(typeMap, "Height", "height", typeof(int), 0, new(), null, false)
	{
		Order = 3;
		IsSettable = true;
	}

	public override object? GetValue(object o)
	{
		// A wrong-typed packet throws NullReferenceException.
		return ((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Height;
	}

	/// <summary>
	/// A null value stores 0. The cast unboxes, so a boxed long 720 throws InvalidCastException
	/// while a boxed int 720 stores 720.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Height = (int?) val ?? (int)0;
	}
}
