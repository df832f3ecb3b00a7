/*
 * Read-only descriptor for a HarmonySpan's string Uuid, flagged like the other inherited members:
 * ignored for input and output, with no SetValue override.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects;

public class HarmonySpanObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public HarmonySpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// The span's Uuid is returned as stored, with no conversion.
		return ((o as HarmonySpan) ?? throw new NullReferenceException($"{o.GetType()} is not a {"HarmonySpan"}")).Uuid;
	}
}
