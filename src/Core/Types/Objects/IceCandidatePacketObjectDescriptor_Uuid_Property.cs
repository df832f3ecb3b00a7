/*
 * Read-only descriptor for an IceCandidatePacket's string Uuid. It is ignored for input and output
 * and marked inherited.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceCandidatePacketObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceCandidatePacketObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// A wrong-typed or null argument throws NullReferenceException.
		return ((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).Uuid;
	}
}
