/*
 * Gives read-only access to a HarmonySpan's EventProperties dictionary. There is no SetValue
 * override, and the flags mark the member as ignored for input and output and as inherited.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects;

public class HarmonySpanObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public HarmonySpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// The as cast lets a wrong-typed object reach the throw, whose message names the type that
		// was actually passed.
		return ((o as HarmonySpan) ?? throw new NullReferenceException($"{o.GetType()} is not a {"HarmonySpan"}")).EventProperties;
	}
}
