/*
 * Read-only descriptor for a HarmonySpan's long ItemId. It passes 0L where the reference-typed
 * descriptors here pass null.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects;

public class HarmonySpanObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public HarmonySpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(long), 0L, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// The long comes back boxed as object, so callers unbox it as long.
		return ((o as HarmonySpan) ?? throw new NullReferenceException($"{o.GetType()} is not a {"HarmonySpan"}")).ItemId;
	}
}
