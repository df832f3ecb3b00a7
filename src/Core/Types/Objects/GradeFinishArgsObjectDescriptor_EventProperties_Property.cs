/*
 * Describes GradeFinishArgs.EventProperties to the type map as a non-nullable Dictionary<string,
 * object> flagged as ignored for input and output. The descriptor can only read the value, since
 * it neither sets IsSettable nor overrides SetValue.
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
	public partial class GradeFinishArgsObjectDescriptor_EventProperties_Property
		: ZPropertyDescriptor
	{
		public GradeFinishArgsObjectDescriptor_EventProperties_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradeFinishArgs.EventProperties),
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
		/// Casts with as, so an object of another type throws NullReferenceException naming that
		/// type, and a null o throws from o.GetType().
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).EventProperties;
		}
	}
}
