/*
 * Reads and writes an IceOfferPacket's Sdp string at Order 1, after Sequence and before Width and
 * Height. It is not marked inherited.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Jams.Packets.Video;

namespace Veldetro.Core.Types.Objects;

public class IceOfferPacketObjectDescriptor_Sdp_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public IceOfferPacketObjectDescriptor_Sdp_Property(IZTypeMap typeMap) : base(typeMap, "Sdp", "sdp", typeof(string), null, new(), null, false)
	{
		Order = 1;
		IsSettable = true;
	}

	public override object? GetValue(object o)
	{
		// Other types throw NullReferenceException naming their runtime type.
		return ((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Sdp;
	}

	/// <summary>
	/// The value passes through RequireReference&lt;string&gt;, with nameof keeping the member name
	/// in step with the property.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as IceOfferPacket) ?? throw new NullReferenceException($"{o.GetType()} is not a {"IceOfferPacket"}")).Sdp = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, nameof(IceOfferPacket.Sdp));
	}
}
