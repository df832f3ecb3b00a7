/*
 * Reads and writes an IceCandidatePacket's Candidate string. It uses Order 1, one above Sequence's
 * 0, and is not marked inherited.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// SDP candidate string.
/// </summary>
public class IceCandidatePacketObjectDescriptor_Candidate_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceCandidatePacketObjectDescriptor_Candidate_Property(IZTypeMap typeMap) : base(typeMap, "Candidate", "candidate", typeof(string), null, new(), null, false)
	{
		Order = 1;
		IsSettable = true;
	}

	public override object? GetValue(object o)
	{
		// A packet of any other type, or null, throws NullReferenceException before the member is
		// read.
		return ((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).Candidate;
	}

	/// <summary>
	/// The value passes through RequireReference&lt;string&gt; before assignment. The nameof
	/// argument keeps the member name in step with the property.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceCandidatePacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceCandidatePacket"}")).Candidate = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, nameof(IceCandidatePacket.Candidate));
	}
}
