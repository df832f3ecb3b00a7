/*
 * Describes GradePrepareArgs.EventTags with the same settings as EventProperties: a non-nullable
 * Dictionary<string, object>, ignored for input and output, inherited, and with neither IsSettable
 * nor a SetValue override.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Grading;
namespace Veldetro.Core.Types.Objects
{
	public partial class GradePrepareArgsObjectDescriptor_EventTags_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_EventTags_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.EventTags),
				selectionName: "eventTags",
				type: typeof(Dictionary<string, object>),
				defaultValue: null,
				selectionSets: new HashSet<string>
				{
				},
				authorize: null,
				isNullable: false
			)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}


		/// <summary>
		/// The as-cast turns a type mismatch into a NullReferenceException that carries the runtime
		/// type name.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).EventTags;
		}
	}
}
