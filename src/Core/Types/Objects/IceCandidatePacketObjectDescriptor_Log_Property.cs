/*
 * Read-only descriptor for the IZLogger in an IceCandidatePacket's Log member. It is ignored for
 * input and output and marked inherited.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceCandidatePacketObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceCandidatePacketObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// A null or wrong-typed packet ends in NullReferenceException.
		return ((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).Log;
	}
}
