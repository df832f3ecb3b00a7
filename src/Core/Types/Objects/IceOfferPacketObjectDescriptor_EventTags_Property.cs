/*
 * Read-only descriptor for an IceOfferPacket's EventTags dictionary, flagged the same way as
 * EventProperties.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceOfferPacketObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceOfferPacketObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// A wrong-typed argument throws NullReferenceException naming its type.
		return ((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).EventTags;
	}
}
