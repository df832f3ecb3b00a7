/*
 * Read-only descriptor for a HarmonySpan's EventTags. It is declared with the same
 * Dictionary<string, object> type and the same input, output and inherited flags as
 * EventProperties.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects;

public class HarmonySpanObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public HarmonySpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// A non-HarmonySpan argument throws NullReferenceException, and so does null, through
		// o.GetType().
		return ((o as HarmonySpan) ?? throw new NullReferenceException($"{o.GetType()} is not a {"HarmonySpan"}")).EventTags;
	}
}
