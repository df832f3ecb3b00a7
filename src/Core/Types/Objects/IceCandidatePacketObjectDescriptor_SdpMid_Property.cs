/*
 * Reads and writes the SdpMid string of an IceCandidatePacket at Order 2, between Candidate and
 * SdpMLineIndex. It is not marked inherited.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// Media stream identification.
/// </summary>
public class IceCandidatePacketObjectDescriptor_SdpMid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceCandidatePacketObjectDescriptor_SdpMid_Property(IZTypeMap typeMap) : base(typeMap, "SdpMid", "sdpMid", typeof(string), null, new(), null, false)
	{
		Order = 2;
		IsSettable = true;
	}

	public override object? GetValue(object o)
	{
		// A null or wrong-typed packet throws NullReferenceException before the member is read.
		return ((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).SdpMid;
	}

	/// <summary>
	/// As with Candidate, the value passes through RequireReference&lt;string&gt;, with nameof
	/// supplying the member name.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).SdpMid = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, nameof(IceCandidatePacket.SdpMid));
	}
}
