/*
 * Read-only descriptor for the IZLogger in an IceOfferPacket's Log member. It is ignored for input
 * and output and marked inherited.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceOfferPacketObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceOfferPacketObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// A null or wrong-typed argument ends in NullReferenceException.
		return ((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Log;
	}
}
