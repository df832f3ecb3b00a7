/*
 * Exposes GradePrepareArgs.EventProperties, a non-nullable Dictionary<string, object>, as an
 * inherited property ignored for input and output. This descriptor can read the value but not
 * write it.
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
	public partial class GradePrepareArgsObjectDescriptor_EventProperties_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_EventProperties_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.EventProperties),
				selectionName: "eventProperties",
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
		/// A null o, or an object of another type, throws NullReferenceException before the
		/// property is read.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).EventProperties;
		}
	}
}
