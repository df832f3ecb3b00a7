/*
 * Read-only descriptor for a HarmonySpan's string KeyId. It differs from the Uuid descriptor in
 * its names and in passing true, not false, as the last constructor argument.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects;

public class HarmonySpanObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public HarmonySpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new(), null, true)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// Wrong-typed input throws NullReferenceException naming the actual type.
		return ((o as HarmonySpan) ?? throw new NullReferenceException($"{o.GetType()} is not a {"HarmonySpan"}")).KeyId;
	}
}
