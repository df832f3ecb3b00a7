/*
 * Exposes a HarmonySpan's Context to the type map through object-typed accessors: GetValue and
 * SetValue cast the argument with as and then read or replace the member directly. The member is
 * marked settable and inherited, and it is ignored for input and output.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects;

public class HarmonySpanObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public HarmonySpanObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new(), null, false)
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	public override object? GetValue(object o)
	{
		// An object that is not a HarmonySpan throws NullReferenceException naming its runtime
		// type. A null argument throws the same exception type, from the o.GetType() call inside
		// the message.
		return ((o as HarmonySpan) ?? throw new NullReferenceException($"{o.GetType()} is not a {"HarmonySpan"}")).Context;
	}

	/// <summary>
	/// The incoming value passes through RequireReference&lt;IZContext&gt; before it is stored. The
	/// nameof argument keeps the member name correct if Context is renamed.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as HarmonySpan) ?? throw new NullReferenceException($"{o.GetType()} is not a {"HarmonySpan"}")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, nameof(HarmonySpan.Context));
	}
}
